using System;
using System.IO;
using System.Threading;
using IO.Swagger.Model;
using UnityEngine;

/// <summary>
/// The host's part, as the engine and a scene would do it: builds the boot objects with their
/// inspector fields, runs frames and sends the application messages, and prints what the game does.
/// ServerManager's EDGE path reaches the server stand-in through HTTP_PROXY.
/// </summary>
public static class Program
{
    const float DELTA_TIME = 1f / 30f;

    public static int Main()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-host");

        GameObject l_boot = new GameObject("Boot");
        l_boot.AddComponent<ApplicationManager>().m_AppVersion = 1;
        l_boot.AddComponent<ServerManager>().m_ActiveServer = ServerManager.SERVER_LIST.EDGE;
        l_boot.AddComponent<LoginManager>();
        l_boot.AddComponent<SaveServerManager>();
        l_boot.AddComponent<InternetReachabilityVerifier>().m_CustomURL = "http://edge.gamestudio.example/mydolphinshow/healthcheck";

        if (!RunUntil(() => SaveServerManager.Instance.m_LoadGameState.userId != null))
            return Fail();

        Debug.Log("Server time (UTC): " + ServerTime.UtcNow.ToString("u"));
        Debug.Log("Logged in: " + LoginManager.Instance.m_IsLoggedIn);
        Debug.Log("User id: " + SaveServerManager.Instance.m_LoadGameState.userId);
        Debug.Log("Loaded save version: " + SaveServerManager.Instance.GetCurrentFileVersion());
        Debug.Log("Connection verified: " + (RunUntil(() => InternetReachabilityVerifier.Instance.status != InternetReachabilityVerifier.Status.PendingVerification)
            && InternetReachabilityVerifier.Instance.status == InternetReachabilityVerifier.Status.NetVerified));

        // The player leaves the app, which sends the save, and comes back.
        Engine.ApplicationFocus(false);
        Engine.ApplicationFocus(true);
        if (!RunUntil(() => ServerManager.m_Initialized))
            return Fail();

        LoadGameState l_sent = null;
        ServerManager.Instance.GameAPI.GetSave(LoginManager.Instance.m_AccessToken, i_State => l_sent = i_State);
        if (!RunUntil(() => l_sent != null))
            return Fail();
        Debug.Log("Save sent: version " + l_sent.version + ", " + l_sent.gameData.Count + " entries on the server (" + string.Join(", ", l_sent.gameData.Keys) + ")");

        Engine.ApplicationQuit();
        Engine.NewScene();
        return 0;
    }

    static bool RunUntil(Func<bool> i_Done)
    {
        for (int l_frame = 0; l_frame < 600 && !i_Done(); l_frame++)
        {
            Engine.Frame(DELTA_TIME);
            Thread.Sleep(10);
        }
        return i_Done();
    }

    static int Fail()
    {
        Debug.LogError("The game did not reach the server: " + ServerErrorHandler.Instance.m_CurrentError + ", logged in: " + LoginManager.Instance.m_IsLoggedIn);
        return 1;
    }
}
