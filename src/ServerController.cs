using System;
using IO.Swagger.Api;
using IO.Swagger.Model;

/// <summary>
/// Runs the server calls of the boot and the save with the login's token. A failed call goes to
/// ServerErrorHandler with its response before the caller hears of it.
/// </summary>
public class ServerController : Singleton<ServerController>
{
    public void Add_ServerInfo(Action<bool, ServerInfo> i_Callback, ServerApi i_ServerApi)
    {
        i_ServerApi.GetServerInfo(
            (ServerInfo i_Info) => i_Callback(true, i_Info),
            (ServerResponse i_Response) =>
            {
                Singleton<ServerErrorHandler>.Instance.PushError(ServerError.ServerDisconnected, ServerErrorEffect.QuitGame, i_Response);
                i_Callback(false, null);
            });
    }

    public void Add_ReceiveSaveGame(Action<bool, LoadGameState> i_Callback)
    {
        Singleton<ServerManager>.Instance.GameAPI.GetSave(Singleton<LoginManager>.Instance.m_AccessToken,
            (LoadGameState i_State) => i_Callback(true, i_State),
            (ServerResponse i_Response) =>
            {
                Singleton<ServerErrorHandler>.Instance.PushError(ServerError.SaveGame, ServerErrorEffect.ErrorPopup, i_Response);
                i_Callback(false, null);
            });
    }

    public void Add_SendSaveGame(SaveGameState i_State)
    {
        Singleton<ServerManager>.Instance.GameAPI.Save(Singleton<LoginManager>.Instance.m_AccessToken, i_State, null,
            (ServerResponse i_Response) => Singleton<ServerErrorHandler>.Instance.PushError(ServerError.SaveGame, ServerErrorEffect.ErrorPopup, i_Response));
    }
}
