using UnityEngine;

/// <summary>
/// Fashion mode: the animal whose outfit is being changed.
/// </summary>
public class FashionManager : Singleton<FashionManager>
{
    public FashionCharacter m_Character;
}

/// <summary>
/// The outfit part of an animal; m_OnEquip is raised when it puts on an item.
/// </summary>
public class FashionCharacter : MonoBehaviour
{
    public System.Action m_OnEquip;
}
