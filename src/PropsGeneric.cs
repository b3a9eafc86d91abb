using System.Collections.Generic;
using UnityEngine;
using RenneVan;

/// <summary>
/// A prop of a show with one or more trigger zones: it keeps what is inside each zone and plays its
/// hit sound when something enters one.
/// </summary>
public class PropsGeneric : MonoBehaviour, ITriggerable
{
    public AudioID_Global m_HitSound = AudioID_Global.sw_obstacle;

    public Dictionary<PropsGenericTrigger, List<Collider>> m_Inside = new Dictionary<PropsGenericTrigger, List<Collider>>();

    public void TriggerEnter(Collider collider, PropsGenericTrigger trigger)
    {
        if (!m_Inside.ContainsKey(trigger))
            m_Inside[trigger] = new List<Collider>();

        m_Inside[trigger].Add(collider);
        AudioManager.Instance.Play(m_HitSound);
    }

    public void TriggerExit(Collider collider, PropsGenericTrigger trigger)
    {
        if (m_Inside.ContainsKey(trigger))
            m_Inside[trigger].Remove(collider);
    }
}
