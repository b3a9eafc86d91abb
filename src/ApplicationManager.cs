using UnityEngine;

/// <summary>
/// The boot component of the scene: it holds the client version and starts the server connection.
/// </summary>
public class ApplicationManager : Singleton<ApplicationManager>
{
    [Tooltip("Version of this client; the server refuses it below its minClientVersion.")]
    public long m_AppVersion = 1;

    void Start()
    {
        Singleton<ServerManager>.Instance.Initialize();
    }
}
