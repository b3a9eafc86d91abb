using UnityEngine;

/// <summary>
/// Balancing values of the game.
/// </summary>
public class GameplayValues : Singleton<GameplayValues>
{
    [Tooltip("Energy, out of 1, that one fish gives the animal.")]
    public float m_EnergyGain_DolphinFood = 0.25f;
}
