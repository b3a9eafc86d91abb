using UnityEngine;

/// <summary>
/// The props of the show being played: its level settings and its spectators.
/// </summary>
public class PropsManager : Singleton<PropsManager>
{
    public SpectatorHandler m_SpectatorHandler = new SpectatorHandler();
    public LevelData m_LevelData;
}

/// <summary>
/// The spectators that the show drew, and how many of them the stands show.
/// </summary>
[System.Serializable]
public class SpectatorHandler
{
    public int CurrentSpectators { get; set; }

    public int m_ShownSpectators = 0;

    public void FeedSpectatorIncrease(int i_Spectators)
    {
        m_ShownSpectators = i_Spectators;
    }
}
