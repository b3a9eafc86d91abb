using System;
using System.Collections.Generic;

using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    ///  Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class AdminApi : IAdminApi
    {
        /// <summary>
        /// ServerManager passes one client to every API object, so a base path change here applies
        /// to all of them.
        /// </summary>
        public ApiClient m_ApiClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdminApi"/> class
        /// using Configuration.default and ApiClient
        /// </summary>
        /// <param name="apiClient"> an instance of ApiClient (optional)
        /// <returns></returns>
        public AdminApi(ApiClient apiClient = null)
        {
            // A null client falls back to Configuration.DefaultApiClient, which is shared with
            // other users of the default.
            if (apiClient == null) // use the default one in Configuration
                m_ApiClient = Configuration.DefaultApiClient;
            else
                m_ApiClient = apiClient;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdminApi"/> class
        /// with a new ApiClient for the given base path
        /// </summary>
        /// <param name="basePath"> the base path of the API
        /// <returns></returns>
        public AdminApi(String basePath)
        {
            // This overload creates a private client, so SetBasePath affects only this instance.
            this.m_ApiClient = new ApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
            // Changes the path for every API object sharing this client.
            this.m_ApiClient.m_BasePath = basePath;
        }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath(String basePath)
        {
            return this.m_ApiClient.m_BasePath;
        }

        /// <summary>
        /// Return the game config setings
        /// 
        /// </summary>
        /// <param name="Authorization">Admin access token</param>
        /// <returns>GameConfig</returns>
        /// <summary>
        /// Return the game config setings
        /// </summary>
        /// <param name="Authorization">Admin access token</param>
        /// <returns>GameConfig</returns> 
        public void GetGameConfig(string authorization,  Action<GameConfig> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
            // verify the required parameter 'authorization' is set
            if (authorization == null) throw new ApiException(400, "Missing required parameter 'authorization' when calling GetGameConfig");

            // A null authorization throws ApiException synchronously before any request, and no
            // callback fires. Otherwise the method returns at once and the callbacks run when the
            // request finishes.
            var path = "/admin/gameconfig";
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            String postBody = null;

            if (authorization != null) headerParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter

            // make the HTTP request

            m_ApiClient.CallApi(path, "GET", queryParams, postBody, headerParams, delegate(ServerResponse i_Response)
                {
                    // Only exactly 200 counts as success. Other 2xx codes, 0, -1 and 503 all go to
                    // the error callback. These methods never call ServerErrorHandler, so
                    // forwarding to PushError is the error callback's job. Both callbacks are
                    // optional and are skipped when null.
                    if(i_Response.m_StatusCode == 200)
                    {
                        if(i_SuccessCallback != null)
                           i_SuccessCallback((GameConfig) Newtonsoft.Json.JsonConvert.DeserializeObject<GameConfig>(i_Response.m_TextContent));
                    }
                    else
                    {
                        if(i_ErrorCallback != null)
                           i_ErrorCallback(i_Response);
                    }
                });
        }

        /// <summary>
        /// Get the amount of users that have been on in the past 5 minutes
        /// 
        /// </summary>
        /// <param name="Authorization">Admin access token</param>
        /// <returns></returns>
        /// 
        /// <summary>
        /// Get the amount of users that have been on in the past 5 minutes
        /// </summary>
        /// <param name="Authorization">Admin access token</param>
        /// <returns></returns> 
        public void GetLiveUserCount(string authorization, Action<long> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
            // verify the required parameter 'authorization' is set
            if (authorization == null) throw new ApiException(400, "Missing required parameter 'authorization' when calling GetLiveUserCount");

            // The success callback gets the count that the response body holds.
            var path = "/admin/livecount";
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            String postBody = null;

            if (authorization != null) headerParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter

            // make the HTTP request
            headerParams.Add("content-type", "text/plain");



            m_ApiClient.CallApi(path, "GET", queryParams, postBody, headerParams, delegate(ServerResponse i_Response)
                {
                    if(i_Response.m_StatusCode == 200)
                    {
                        if(i_SuccessCallback != null)
                           i_SuccessCallback(Newtonsoft.Json.JsonConvert.DeserializeObject<long>(i_Response.m_TextContent));
                    }
                    else
                    {
                        if(i_ErrorCallback != null)
                           i_ErrorCallback(i_Response);
                    }
                });
            
        }

        /// <summary>
        /// Nuke
        /// </summary>
        /// <param name="password">secret admin password</param>
        /// <returns></returns>
        /// <summary>
        /// Nuke
        /// </summary>
        /// <param name="password">secret admin password</param>
        /// <returns></returns> 
        public void Nuke(string password, Action i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
            // verify the required parameter 'password' is set
            if (password == null) throw new ApiException(400, "Missing required parameter 'password' when calling Nuke");

            // No Authorization header is sent. The password goes as the raw text/plain body, and a
            // null password throws before sending.
            var path = "/admin/nuke";
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            String postBody = null;

            postBody = password.ToString(); // http body (model) parameter
            headerParams.Add("content-type", "text/plain");

            // make the HTTP request

            m_ApiClient.CallApi(path, "POST", queryParams, postBody, headerParams, delegate(ServerResponse i_Response)
                {
                    if(i_Response.m_StatusCode == 200)
                    {
                        if(i_SuccessCallback != null)
                           i_SuccessCallback();
                    }
                    else
                    {
                        if(i_ErrorCallback != null)
                           i_ErrorCallback(i_Response);
                    }
                });
        }

        /// <summary>
        /// Send a message to a user or all connected users
        /// 
        /// </summary>
        /// <param name="Authorization">Admin access token</param>
        /// <param name="message">Message object</param>
        /// <returns></returns>
        /// <summary>
        /// Send a message to a user or all connected users
        /// </summary>
        /// <param name="Authorization">Admin access token</param>
        /// <param name="message">Message object</param>
        /// <returns></returns> 
        public void SendMessage(string authorization, Message message, Action i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
            // verify the required parameter 'authorization' is set
            if (authorization == null) throw new ApiException(400, "Missing required parameter 'authorization' when calling SendMessage");
            // verify the required parameter 'message' is set
            if (message == null) throw new ApiException(400, "Missing required parameter 'message' when calling SendMessage");

            // The message is serialized with Newtonsoft defaults, and its fields go out as JSON.
            var path = "/admin/message";
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            String postBody = null;

            if (authorization != null) headerParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            postBody = Newtonsoft.Json.JsonConvert.SerializeObject(message); // http body (model) parameter
            headerParams.Add("content-type", "application/json");

            // make the HTTP request

            m_ApiClient.CallApi(path, "POST", queryParams, postBody, headerParams, delegate(ServerResponse i_Response)
                {
                    if(i_Response.m_StatusCode == 200)
                    {
                        if(i_SuccessCallback != null)
                           i_SuccessCallback();
                    }
                    else
                    {
                        if(i_ErrorCallback != null)
                           i_ErrorCallback(i_Response);
                    }
                });
        }

        /// <summary>
        /// Switch the game on and off
        /// 
        /// </summary>
        /// <param name="Authorization">Admin access token</param>
        /// <param name="gameConfig">GameConfig object</param>
        /// <returns></returns>
        /// <summary>
        /// Switch the game on and off
        /// </summary>
        /// <param name="Authorization">Admin access token</param>
        /// <param name="gameConfig">GameConfig object</param>
        /// <returns></returns> 
        public void SetGameConfig(string authorization, GameConfig gameConfig,  Action i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
            // verify the required parameter 'authorization' is set
            if (authorization == null) throw new ApiException(400, "Missing required parameter 'authorization' when calling SetGameConfig");
            // verify the required parameter 'gameConfig' is set
            if (gameConfig == null) throw new ApiException(400, "Missing required parameter 'gameConfig' when calling SetGameConfig");

            // Same path as GetGameConfig; GET reads the config and POST sends the serialized
            // gameConfig as the body.
            var path = "/admin/gameconfig";
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            String postBody = null;

            if (authorization != null) headerParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            postBody = Newtonsoft.Json.JsonConvert.SerializeObject(gameConfig); // http body (model) parameter
            headerParams.Add("content-type", "application/json");

            // make the HTTP request

            m_ApiClient.CallApi(path, "POST", queryParams, postBody, headerParams, delegate(ServerResponse i_Response)
                {
                    if(i_Response.m_StatusCode == 200)
                    {
                        if(i_SuccessCallback != null)
                           i_SuccessCallback();
                    }
                    else
                    {
                        if(i_ErrorCallback != null)
                           i_ErrorCallback(i_Response);
                    }
                });
        }
    }
}
