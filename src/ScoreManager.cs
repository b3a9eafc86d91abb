/// <summary>
/// The player's coins.
/// </summary>
public class ScoreManager : Singleton<ScoreManager>
{
    int m_Coins = 0;

    public int GetCoins()
    {
        return m_Coins;
    }

    public void AddCoins(int i_Coins)
    {
        m_Coins += i_Coins;
    }
}
