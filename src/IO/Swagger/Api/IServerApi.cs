using System;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Results come only through the callbacks, and errors arrive as a ServerResponse.
    /// </summary>
    public interface IServerApi
    {
        /// <summary>
        /// A Debug API for unity to set custom userId
        /// </summary>
        void DebugUserInfo (DebugUserInfoBody debugUserInfoBody, System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// Get debug server info
        /// </summary>
        void GetDebugServerInfo (System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// Get server info
        /// </summary>
        void GetServerInfo (System.Action<ServerInfo> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// Get system state
        /// </summary>
        void HealthCheck (System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
    }
}
