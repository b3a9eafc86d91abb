using UnityEngine;

/// <summary>
/// A trigger zone of a prop: it hands what enters and leaves it to the ITriggerable it serves,
/// with itself as the zone.
/// </summary>
public class PropsGenericTrigger : MonoBehaviour
{
    [Tooltip("The prop whose zone this is; it implements ITriggerable.")]
    public MonoBehaviour m_Triggerable;

    void OnTriggerEnter(Collider i_Collider)
    {
        ((ITriggerable)m_Triggerable).TriggerEnter(i_Collider, this);
    }

    void OnTriggerExit(Collider i_Collider)
    {
        ((ITriggerable)m_Triggerable).TriggerExit(i_Collider, this);
    }
}
