using IO.Swagger.Model;

/// <summary>
/// Logs in as a guest each time ServerManager reports that the server is ready, unless already
/// logged in, and keeps the access token that the other server calls send.
/// </summary>
public class LoginManager : Singleton<LoginManager>
{
    public static System.Action m_LoggedIn = null;
    public static System.Action m_LoggedOut = null;

    public bool m_IsLoggedIn = false;

    /// <summary>
    /// Kept after a logout until the next login replaces it.
    /// </summary>
    public string m_AccessToken = null;

    public override void Awake()
    {
        base.Awake();
        ServerManager.m_InitializedCallback += OnServerInitialized;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        ServerManager.m_InitializedCallback -= OnServerInitialized;
    }

    void OnServerInitialized()
    {
        if (m_IsLoggedIn)
            return;

        GuestLoginInfo l_info = new GuestLoginInfo();
        l_info.deviceId = ServerRequestManager.GetSafeDeviceID();
        l_info.clientVersion = Singleton<ApplicationManager>.Instance.m_AppVersion;

        Singleton<ServerManager>.Instance.UsersAPI.GuestLogin(l_info, LoginSuccess,
            (ServerResponse i_Response) => Singleton<ServerErrorHandler>.Instance.PushError(ServerError.Generic, ServerErrorEffect.QuitGame, i_Response));
    }

    void LoginSuccess(InlineResponse200 i_Response)
    {
        m_AccessToken = i_Response.accessToken.token;
        m_IsLoggedIn = true;

        // A new login acts on the next disconnect again.
        Singleton<ServerErrorHandler>.Instance.ResetCurrentError();

        if (m_LoggedIn != null)
            m_LoggedIn();
    }

    /// <summary>
    /// Ends the session on the server, when there is one, and here.
    /// </summary>
    public void DisconnectLogin()
    {
        if (m_IsLoggedIn)
            Singleton<ServerManager>.Instance.UsersAPI.Logout(m_AccessToken);

        m_IsLoggedIn = false;

        if (m_LoggedOut != null)
            m_LoggedOut();
    }
}
