/*
 * Owns the connection to the game server. Initialize builds one ApiClient for the node chosen by
 * m_ActiveServer, creates the API wrappers around it, requests server info through m_ServerAPI and
 * starts a periodic internet check; the client must exist before the wrappers, and the wrappers
 * before that request. GetServer_Callback checks the minimum client version, seeds ServerTime and
 * sets the static m_Initialized flag before calling m_InitializedCallback. Pausing or losing focus
 * clears that flag, and returning while logged in makes Update request server info again. Failures
 * are reported to ServerErrorHandler as errors that quit the game.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using DRAVATRO_Window;

public class ServerManager : Singleton<ServerManager>
{
	public enum COMMANDS
	{
		Save,
		GetJwtPublicKey,
		FacebookLogin,
		GuestLogin,
		LinkFacebookAccount
	}

	const string EDGE_PATH = "http://edge.gamestudio.example/mydolphinshow";
	const string DEV_PATH = "http://dev.gamestudio.example/mydolphinshow";
	const string QA_PATH = "http://qa.gamestudio.example/mydolphinshow";
	const string STAGING_PATH = "https://staging.parkgame.example/mydolphinshow";
	const string LIVE_PATH = "https://parkgame.example/mydolphinshow";

	public enum SERVER_LIST
	{
		EDGE,
		DEV,
		QA,
		STAGING,
		LIVE
	};
	/// <summary>
	/// Read only by GetActiveNodePath during Initialize, so changing it later does not move an
	/// existing ApiClient.
	/// </summary>
	public SERVER_LIST m_ActiveServer;
	
	public bool m_EdgeAvailable = false;
	public bool m_DevAvailable = false;
	public bool m_QAAvailable = false;
	public bool m_StagingAvailable = false;
	public bool m_LiveAvailable = false;
	
	[HideInInspector] public ApiClient m_ApiClient;
	[HideInInspector] public ServerInfo m_ServerInfo;

	AdminApi m_AdminAPI    = null;
	GameApi m_GameAPI      = null;
	ServerApi m_ServerAPI  = null;
	UsersApi m_UsersAPI    = null;
	LevelApi m_LevelAPI    = null;
	NotificationApi m_NotifAPI = null;

	public AdminApi AdminAPI
	{
		get{ return m_AdminAPI ; }
	}

	public GameApi GameAPI
	{
		get{ return m_GameAPI; }
	}

	public ServerApi ServerAPI
	{
		get{ return m_ServerAPI; }
	}

	public UsersApi UsersAPI
	{
		get{ return m_UsersAPI; }
	}

	public LevelApi LevelAPI
	{
		get{ return m_LevelAPI; }
	}

	public NotificationApi NotifAPI
	{
		get{ return m_NotifAPI; }
	}
	
    /// <summary>
    /// Static; true only between a successful server-info reply and the next pause, focus loss, or
    /// resume while logged out.
    /// </summary>
    public static bool      m_Initialized = false;

	public static System.Action m_InitializedCallback = null;

	public string m_HmacClientName = "YOUR_HMAC_CLIENT_NAME";
	public string m_HmacPrivateKey = "YOUR_HMAC_PRIVATE_KEY";

	Action<bool> m_TestServerCallback = null;

	bool m_BackFromFocus = false;

	//---------------------------------------------------------------------------------
	void Start()
	{
		StartTestServer();
	}

	
	//---------------------------------------------------------------------------------
	override public void OnDestroy()
	{
		base.OnDestroy();
	}
	
	//---------------------------------------------------------------------------------
	void Update()
	{
		// Request for server api availability
		if(m_BackFromFocus)
		{
			// Runs on the frame after the pause or focus event; the reply goes through
			// GetServer_Callback as at startup, re-seeding ServerTime.
			Singleton<ServerController>.Instance.Add_ServerInfo(GetServer_Callback, m_ServerAPI);

			m_BackFromFocus = false;
		}
	}

	//---------------------------------------------------------------------------------
	void OnApplicationPause(bool i_Pause)
	{
		if(!i_Pause && Singleton<LoginManager>.Instance.m_IsLoggedIn)
		{
			m_BackFromFocus = true;
		}
		else
		{
			m_Initialized = false;
		}
	}

	//---------------------------------------------------------------------------------
	void OnApplicationFocus(bool i_Focus)
	{
		if(i_Focus && Singleton<LoginManager>.Instance.m_IsLoggedIn)
		{
			m_BackFromFocus = true;
		}
		else
		{
			m_Initialized = false;
		}
	}

	//---------------------------------------------------------------------------------
	public void StartTestServer()
	{
		m_LiveAvailable = true;
	}

	//---------------------------------------------------------------------------------
	public void Initialize()
	{
		// Return to player's park if player was visiting other park on a cloud during that single play session
		if(Singleton<ProfileManager>.Instance.VisitingPark)
		{
			Singleton<SaveServerManager>.Instance.ReturnToPlayer();
		}

		// Close extra window 
		Singleton<WindowManager>.Instance.RemoveWindow(WindowID.ID.ServerConnectionWindow);

		// Create loading window
		ServerLoadingWindow.Init();

		// Init AP
		m_ApiClient = new ApiClient(GetActiveNodePath());

		// Initialize API
		InitializeAPI();

		// Do connection test
		Singleton<ServerController>.Instance.Add_ServerInfo(GetServer_Callback, m_ServerAPI);

		// Start test for internet issues
		StartCoroutine("TestInternetConnection");
	}

	//---------------------------------------------------------------------------------
	public void Terminate()
	{
		// Stop test for internet issues
		StopCoroutine("TestInternetConnection");
	}

	//---------------------------------------------------------------------------------
	public bool InternetConnected()
	{
		// Reachability verifier not ready yet
		if(InternetReachabilityVerifier.Instance == null)
		{
			// Without verifier just return network reachability status
			if(Application.internetReachability == NetworkReachability.NotReachable)
			{
				// Without the verifier only the platform reachability flag is used, which tells
				// whether a network route exists, not whether the server answers.
				return false;
			}
			else
			{
				return true;
			}
		}
			
		// Network is off for sure
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			// Past this check a network exists and the verifier decides: NetVerified and
			// PendingVerification count as connected, any other status as disconnected.
			return false;
		}

		// Before responding use verifier to check connection status
		return InternetReachabilityVerifier.Instance.status == InternetReachabilityVerifier.Status.NetVerified
			|| InternetReachabilityVerifier.Instance.status == InternetReachabilityVerifier.Status.PendingVerification;
	}

	//---------------------------------------------------------------------------------
	IEnumerator TestInternetConnection()
	{
		while(true)
		{
			// The first check runs 30 s after Initialize; the coroutine is started by name so
			// Terminate can stop it by that name.
			yield return new WaitForSeconds(30);

			if(!InternetConnected())
			{
				Singleton<ServerErrorHandler>.Instance.PushError(ServerError.ServerDisconnected, ServerErrorEffect.QuitGame, null);
			}
		}
	}
	
	//---------------------------------------------------------------------------------
	void GetServer_Callback(bool i_Success, ServerInfo i_ServerInfo)
	{
		if(i_Success)
		{
			// A newer required version quits with UpdateApp and leaves m_Initialized false and
			// m_ServerInfo unchanged.
			if(i_ServerInfo.minClientVersion != null && i_ServerInfo.minClientVersion > Singleton<ApplicationManager>.Instance.m_AppVersion)
			{
				Singleton<ServerErrorHandler>.Instance.PushError(ServerError.UpdateApp, ServerErrorEffect.QuitGame, null);
			}
			else
			{
				m_ServerInfo = i_ServerInfo;

				// Initialize server time from response
				if(i_ServerInfo.ts != null)
				{
					// ts is milliseconds since the Unix epoch; without it the device clock is
					// converted to the same unit.
					ServerTime.Initialize((double)i_ServerInfo.ts);
				}
				else
				{
					ServerTime.Initialize((DateTime.UtcNow - new DateTime(1970, 01, 01)).TotalMilliseconds);
				}

				m_Initialized = true;

				if(m_InitializedCallback != null)
				   m_InitializedCallback();
			}
		}
		else
		{
			Singleton<ServerErrorHandler>.Instance.PushError(ServerError.ServerDisconnected, ServerErrorEffect.QuitGame, null);
		}
	}

    //---------------------------------------------------------------------------------
	string GetActiveNodePath()
	{ 
		switch(m_ActiveServer)
		{
			case SERVER_LIST.EDGE :
				return EDGE_PATH;
			case SERVER_LIST.DEV :
				return DEV_PATH;
			case SERVER_LIST.QA :
				return QA_PATH;
			case SERVER_LIST.STAGING :
				return STAGING_PATH;
			case SERVER_LIST.LIVE :
				return LIVE_PATH;
			default :
				return DEV_PATH;
		}
	}
	
	//---------------------------------------------------------------------------------
	void InitializeAPI()
	{
		// Every wrapper gets the same client instance; AdminApi keeps that reference, so its
		// SetBasePath changes the client the others were built with.
		m_AdminAPI    = new AdminApi(m_ApiClient);
		m_GameAPI     = new GameApi(m_ApiClient);
		m_ServerAPI   = new ServerApi(m_ApiClient);
		m_UsersAPI    = new UsersApi(m_ApiClient);
		m_LevelAPI    = new LevelApi(m_ApiClient);
		m_NotifAPI = new NotificationApi(m_ApiClient);
	}

	//---------------------------------------------------------------------------------
	public DateTime GetTimestampFromID(string i_ID)
	{
		// _id will start with a hex epoch timestamp, so convert the first 8 characters in the
		// _id to an int.  It's in hex, so convert from hex to int.
		// Take this value and add it to Jan 1, 1970 in seconds to get the time when the object
		// was created so you can call:
		// DateTime  = m_ServerManager.GetTimestampFromID("67665344675757657657676");
		string time = i_ID.Substring(0, 8);
		// The first 8 characters are read as hex seconds since the Unix epoch, e.g. an id starting
		// 0000003c gives 60 seconds. Shorter ids make Substring throw, and non-hex characters make
		// the conversion throw.
		int seconds = Convert.ToInt32(time, 16);

		return new DateTime(1970, 1, 1).AddSeconds(seconds);
	}

	//---------------------------------------------------------------------------------
	public string UrlEncode(Dictionary<string, string> i_QueryParams)
	{
		string query = string.Empty;

		// An empty dictionary yields an empty string with no question mark; otherwise escaped
		// pairs are joined in enumeration order, e.g. page=2 and sort=asc give ?page=2&sort=asc.
		if(i_QueryParams.Count > 0)
	       query += "?";

		var parameters = new List<string>();

		foreach(KeyValuePair<string,string> queryParameter in i_QueryParams)
		{                
		  parameters.Add(WWW.EscapeURL(queryParameter.Key) + "=" + WWW.EscapeURL(queryParameter.Value));
		}

		if(parameters.Count > 0)
		   query += string.Join("&", parameters.ToArray());

		return query;
	}

	//---------------------------------------------------------------------------------
	public void SendRequest(WWW www, Action<ServerResponse> i_RequestCallback)
	{
		StartCoroutine(SendServerRequest(www, i_RequestCallback));
	}

	//---------------------------------------------------------------------------------
	IEnumerator SendServerRequest(WWW i_WWW, Action<ServerResponse> i_RequestCallback)
	{
		// Yielding the WWW suspends until the request finishes; failures reach the callback as the
		// ServerResponse status code rather than as exceptions.
		yield return i_WWW;

		ServerResponse response = new ServerResponse(i_WWW);
		i_RequestCallback(response);
	}
}
