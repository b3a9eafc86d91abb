using System;
using IO.Swagger.Model;
using RenneVan;

/// <summary>
/// The player's profile: the server's user data, food, level, the park being visited and the
/// app-rating and music state.
/// </summary>
public class ProfileManager : Singleton<ProfileManager>
{
    /// <summary>
    /// The matchmaking reply of the park being visited.
    /// </summary>
    public InlineResponse2003 m_HostData = null;

    public LoadGameStateUd m_UserData = null;

    /// <summary>
    /// True when the server held no save of this player yet.
    /// </summary>
    public bool m_NewUser = false;

    public bool m_RatedApp = false;
    public bool m_RateAppPopupShown = false;
    public AudioID_Global m_CurrentMusic = AudioID_Global.NONE;

    public int Food { get; set; } = 10;
    public int Level { get; set; } = 1;

    public bool VisitingPark
    {
        get { return Singleton<SaveServerManager>.Instance.GetCurrentMode() == SaveServerManager.DataType.Visit; }
    }

    /// <summary>
    /// The device's offset from UTC.
    /// </summary>
    public TimeSpan UtcDifference
    {
        get { return TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow); }
    }

    public void SetUserData(LoadGameStateUd i_UserData, bool i_NewUser)
    {
        m_UserData = i_UserData;
        m_NewUser = i_NewUser;
    }
}
