/*
 * Turns failed server calls into visible outcomes. PushError first maps status codes 0, 502, 406
 * and 401 onto fixed errors that quit the game. Otherwise it either shows a localized popup or,
 * for the quit effect, records the error, closes all windows and disconnects the login. The
 * recorded m_CurrentError stays until ResetCurrentError, and GetCurrentErrorMessage reads its
 * localized text through m_Messages.
 */
using UnityEngine;
using System.Collections.Generic;

using IO.Swagger.Api;
using IO.Swagger.Model;
using DRAVATRO_Window;

public class ServerErrorHandler : Singleton<ServerErrorHandler>
{
	/// <summary>
	/// Errors missing from this map, such as UpdateApp and None, have no text:
	/// GetCurrentErrorMessage returns an empty string for them, and the popup path's indexer would
	/// throw on them.
	/// </summary>
	Dictionary<ServerError, LocID> m_Messages;
	
	string m_ErrorTitle;
	string m_ErrorDesc;

	public ServerError m_CurrentError = ServerError.None;

	public ServerErrorHandler()
	{
		m_Messages = new Dictionary<ServerError, LocID> {
			{ServerError.Generic, LocID.id_ServerError_GenericError},
			{ServerError.Matchmaking, LocID.id_ServerError_Matchmaking},
			{ServerError.Challenge, LocID.id_ServerError_Challenge},
			{ServerError.TokenExpired, LocID.id_ServerError_TokenExpired},
			{ServerError.SaveGame, LocID.id_ServerError_SaveGame},
			{ServerError.Facebook, LocID.id_ServerError_FacebookError},
			{ServerError.ServerDisconnected, LocID.id_ServerError_ServerDisconnected},
			{ServerError.MultipleDevices, LocID.id_ServerError_FacebookMultipleDevices},
			{ServerError.MultipleAcounts, LocID.id_ServerError_FacebookMultipleAcounts},
		};
	}

	// For immediate callbacks that need an immediate effect
	public void PushError(ServerError i_Error, ServerErrorEffect i_Effect, ServerResponse i_Response)
	{
		// Early return for special effects
		switch(i_Response != null ? i_Response.m_StatusCode : -1)
		{
		// A null response switches on -1, so the recursive calls below, which pass null, go
		// straight to the effect switch. ServerResponse sets status 0 for failed transfers and
		// replies with no headers.
		case 0:
		case 502: // Bad Gateway
			PushError(ServerError.ServerDisconnected, ServerErrorEffect.QuitGame, null);
			return;
		case 406: // Error 406: Request rejected by the API managment as unsupported API version
			PushError(ServerError.UpdateApp, ServerErrorEffect.QuitGame, null);
			return;
		case 401: // Unauthorized error code
			// Decode response text
			Dictionary<string, object> json = DRAVATRO.MiniJSON.Json.Deserialize(i_Response.m_TextContent) as Dictionary<string, object>;
			// Check response error code
			if(json != null && json.ContainsKey("code"))
			{
				// For a 401, a body that is not a JSON object with a code, or any other code
				// value, ends here with no effect.
				if(json["code"].ResultToString() == "invalid_token")
				{
					PushError(ServerError.TokenExpired, ServerErrorEffect.QuitGame, null);
				}
				else if(json["code"].ResultToString() == "revoked_token")
				{
					PushError(ServerError.MultipleDevices, ServerErrorEffect.QuitGame, null);
				}
			}
			return;
		}

		switch(i_Effect)
		{
		case ServerErrorEffect.ErrorPopup:
			ServerErrorPopup.LoadPopup(ErrorMessageLoaded);
			m_ErrorTitle = Singleton<LocalizationManager>.Instance.GetString(LocID.id_ServerError_Title);
			m_ErrorDesc = Singleton<LocalizationManager>.Instance.GetString(m_Messages[i_Error]);
			break;
		case ServerErrorEffect.QuitGame:
			// Only the first quit error is kept and acted on; later ones are ignored until
			// ResetCurrentError, so windows are closed and the login disconnected once.
			if(m_CurrentError == ServerError.None)
			{
				m_CurrentError = i_Error;
				Singleton<WindowManager>.Instance.CloseAllWindows();
				Singleton<LoginManager>.Instance.DisconnectLogin();
			}
			break;
		}
	}

	public void ResetCurrentError()
	{
		m_CurrentError = ServerError.None;
	}

	public string GetCurrentErrorMessage()
	{
		if(m_Messages.ContainsKey(m_CurrentError))
		{
			return Singleton<LocalizationManager>.Instance.GetString(m_Messages[m_CurrentError]);
		}
		else
		{
			return string.Empty;
		}
	}

	void ErrorMessageLoaded(ServerErrorPopup i_MessagePopup)
	{
		i_MessagePopup.SetInfoPopup(m_ErrorTitle, m_ErrorDesc);
	}
}
