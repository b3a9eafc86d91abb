/*
 * Drives a visitor figure's Animator and, each frame, copies the local pose of six body-part
 * transforms into public fields. Awake looks up the Animator and parks the object at x = 1000.
 * SetAnim only starts the walk animation.
 */
using UnityEngine;

public class AnimatedVisitor : MonoBehaviour 
{
    public Animator m_Animator;

    public Transform m_Body;
    public Transform m_Head;
    public Transform m_ArmL;
    public Transform m_ArmR;
    public Transform m_LegL;
    public Transform m_LegR;

    public Vector3 m_Body_Pos;

    public Quaternion m_Body_Quat;
    public Quaternion m_Head_Quat;
    public Quaternion m_ArmL_Quat;
    public Quaternion m_ArmR_Quat;
    public Quaternion m_LegL_Quat;
    public Quaternion m_LegR_Quat;

    void Awake()
    {
        m_Animator = this.GetComponent<Animator>();

        // The object starts far along the X axis at (1000, 0, 0), whatever position it had in the
        // scene.
        this.transform.position = new Vector3(1000, 0, 0);
    }

    /// <summary>
    /// Looks up the Animator again if it is still null, so a call that arrives before Awake still
    /// works. Only a positive speed fires the "Walk" trigger; zero or a negative speed leaves the
    /// Animator as it is.
    /// </summary>
    public void SetAnim(float _Speed)
    {
        if(m_Animator == null)
            m_Animator = this.GetComponent<Animator>();

        if(_Speed > 0)
            m_Animator.SetTrigger("Walk");
    }

    public void Update()
    {
        // Each frame, the public fields are refreshed from the six transforms, so they always
        // mirror the pose the Animator last produced.
        m_Body_Pos = m_Body.localPosition;

        m_Body_Quat = m_Body.localRotation;
        m_Head_Quat = m_Head.localRotation;

        m_ArmL_Quat = m_ArmL.localRotation;
        m_ArmR_Quat = m_ArmR.localRotation;

        m_LegL_Quat = m_LegL.localRotation;
        m_LegR_Quat = m_LegR.localRotation;
    }
}
