/// <summary>
/// Settings of one show level: its three star thresholds.
/// </summary>
[System.Serializable]
public class LevelData
{
    /// <summary>
    /// A star: the spectators it needs and the coins it pays.
    /// </summary>
    [System.Serializable]
    public class ResultThreshold
    {
        public int m_Spectators;
        public int m_CoinsAwarded;
    }

    public ResultThreshold[] m_Results;
}
