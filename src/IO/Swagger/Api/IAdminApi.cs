using System;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Every call returns void, so results arrive only through the callbacks and server errors as a
    /// ServerResponse. Nuke is the only call here that takes a password instead of an authorization
    /// value.
    /// </summary>
    public interface IAdminApi
    {

        /// <summary>
        /// Get current game config
        /// </summary>
        void GetGameConfig (string authorization,System.Action<GameConfig> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// Get number of live users
        /// </summary>
        void GetLiveUserCount (string authorization,System.Action<long> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// Remove users and there level from DB
        /// </summary>
        void Nuke (string password,System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        void SendMessage (string authorization, Message message,System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// Sends a whole GameConfig, the same type GetGameConfig returns.
        /// </summary>
        void SetGameConfig (string authorization, GameConfig gameConfig,System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
    }
}
