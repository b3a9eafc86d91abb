/*
 * Fetches the current player's notifications from the game server and hands them back through
 * callbacks instead of a return value. GetMyNotifications rejects a null token before any request,
 * builds the Authorization header and passes path, method, empty query and null body to the
 * ApiClient's CallApi. A 200 reply is parsed from JSON into a list of Notification; any other
 * status goes raw to the error callback. The target server is the client's base path.
 */
using System;
using System.Collections.Generic;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Newtonsoft.Json;

namespace IO.Swagger.Api
{
    public class NotificationApi : INotificationApi
    {
        public IO.Swagger.Client.ApiClient m_ApiClient;

        /// <summary>
        /// With no argument, the client comes from Configuration.DefaultApiClient rather than a new
        /// one.
        /// </summary>
        public NotificationApi(IO.Swagger.Client.ApiClient apiClient = null)

        {
            if (apiClient == null) 
                m_ApiClient = IO.Swagger.Client.Configuration.DefaultApiClient;
            else
                m_ApiClient = apiClient;
        }
            
        /// <summary>
        /// Builds its own client, so base path changes here reach no other API object.
        /// </summary>
        public NotificationApi(String basePath)
        {
            m_ApiClient = new IO.Swagger.Client.ApiClient(basePath);
        }

        /// <summary>
        /// Writes into the client object itself, so every API object holding the same client sees
        /// the new path.
        /// </summary>
        public void SetBasePath(String basePath)
        {
            this.m_ApiClient.m_BasePath = basePath;
        }

        public String GetBasePath(String basePath)
        {
            return this.m_ApiClient.m_BasePath;
        }
    
        /// <summary>
        /// getMyNotifications get own notifications
        /// </summary>
        /// <remarks>
        /// Returns the notifications of the current player.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <returns>Notification</returns>
        public void GetMyNotifications (string authorization, Action<List<Notification>> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling GetMyNotifications");
            
            var path_ = "/notification";
            
            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();
            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            HeaderParams.Add("content-type", "text/plain");

            // Leaving a callback null silently drops that outcome.
            m_ApiClient.CallApi(path_, "GET", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                // Only exactly 200 is success; a 201 or 204 takes the error path with the raw
	                // response.
	                if(i_Response.m_StatusCode == 200)
                    {
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject< List<Notification>>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });   
        }
    }
}
