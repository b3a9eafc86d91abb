using UnityEngine;
using RenneVan;
using BE;

/// <summary>
/// A building of the park. It stores the coins it harvests until the player collects them.
/// </summary>
public class BaseStructure : MonoBehaviour
{
    public UIInfo m_UIInfo;

    public int m_StoredHarvest = 0;

    /// <summary>
    /// Pays the stored harvest and hides the collect button; i_Silent skips the sound.
    /// </summary>
    public void Collect(bool i_Silent)
    {
        ScoreManager.Instance.AddCoins(m_StoredHarvest);
        m_StoredHarvest = 0;

        if (!i_Silent)
            AudioManager.Instance.Play(AudioID_Global.ui_harvest_coin);

        m_UIInfo.ShowCollect(false, null);
    }
}
