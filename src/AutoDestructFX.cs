/*
 * Watches a particle effect until its longest-running child system has finished. It then fires an
 * optional callback and either deactivates or destroys the object.
 */
using UnityEngine;

public class AutoDestructFX : MonoBehaviour
{
    public bool m_DestroyObject;

    public delegate void OnDestruction();
    private ParticleSystem m_Destroyer;

    public OnDestruction m_OnDestruction;

    void Start()
    {
        float l_duration = 0.0f;

        // The comparison is strict, so on equal durations the first system found is kept. If every
        // duration is zero, m_Destroyer stays null and Update never ends the effect.
        foreach (ParticleSystem l_particles in this.GetComponentsInChildren<ParticleSystem>())
        {
            if(l_particles.duration > l_duration)
            {
                l_duration = l_particles.duration;
                m_Destroyer = l_particles;
            }
        }
    }

    void Update () 
    {
        if(m_Destroyer != null && !m_Destroyer.IsAlive())
        {
            if(m_OnDestruction != null) m_OnDestruction();

            // When m_DestroyObject is false the object is only deactivated, so it can be reused.
            if(!m_DestroyObject)
                this.gameObject.SetActive(false);
            else
                Destroy(this.gameObject);
        }
    }
}
