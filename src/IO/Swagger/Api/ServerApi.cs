using System;
using System.Collections.Generic;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Server status and debug endpoints. Each method throws ApiException(400) synchronously for a
    /// missing required argument, before any request is made. It then hands the request to CallApi
    /// with a callback that splits on the status code.
    /// </summary>
    public class ServerApi : IServerApi
    {
        public ApiClient m_ApiClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerApi"/> class
        /// using Configuration.DefaultApiClient
        /// </summary>
        /// <param name="apiClient"> an instance of ApiClient (optional)</param>
        public ServerApi(ApiClient apiClient = null)
        {
            // With no client given, the shared Configuration.DefaultApiClient is used. So
            // SetBasePath here also moves the base path of every other API object built the same
            // way.
            if (apiClient == null) // use the default one in Configuration
                this.m_ApiClient = Configuration.DefaultApiClient;
            else
                this.m_ApiClient = apiClient;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerApi"/> class
        /// </summary>
        public ServerApi(String basePath)
        {
            // A client of its own, so base path changes stay with this instance.
            this.m_ApiClient = new ApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
            // Writes straight to the client's field; nothing here checks or normalizes the value.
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
        /// A Debug API for unity to set custom userId
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when a required parameter is missing</exception>
        public void DebugUserInfo (DebugUserInfoBody debugUserInfoBody, System.Action i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            
            // verify the required parameter 'debugUserInfoBody' is set
            if (debugUserInfoBody == null) throw new ApiException(400, "Missing required parameter 'debugUserInfoBody' when calling DebugUserInfo");
            

            var path = "/debuginfo";

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            
            // DebugUserInfoBody has no attributes, so its field names become the JSON keys.
            postBody = Newtonsoft.Json.JsonConvert.SerializeObject(debugUserInfoBody); // http body (model) parameter
             
            

            // make the HTTP request
            headerParams.Add("content-type", "application/json");
            m_ApiClient.CallApi(path, "POST", queryParams, postBody, headerParams, (i_Response) => {
                // Only status 200 counts as success; every other status, including other 2xx
                // codes, goes to the error callback with the raw ServerResponse.
                if (i_Response.m_StatusCode == 200) {
                    if (i_SuccessCallback != null)
                        i_SuccessCallback();
                } else {
                    // Without an error callback, a failed call produces no notification at all.
                    if (i_ErrorCallback != null)
                        i_ErrorCallback(i_Response);
                }
            });

            
        }

        /// <summary>
        /// Get debug server info
        /// </summary>
        public void GetDebugServerInfo (System.Action i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            

            var path = "/debugserverinfo";

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            
            

            // make the HTTP request
            headerParams.Add("content-type", "text/plain");
            m_ApiClient.CallApi(path, "GET", queryParams, postBody, headerParams, (i_Response) => {
                if (i_Response.m_StatusCode == 200) {
                    if (i_SuccessCallback != null)
                        i_SuccessCallback();
                } else {
                    if (i_ErrorCallback != null)
                        i_ErrorCallback(i_Response);
                }
            });

            
        }

        /// <summary>
        /// Get server info
        /// </summary>
        /// <returns>ServerInfo</returns>
        public void GetServerInfo (System.Action<ServerInfo> i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            

            var path = "/serverinfo";

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            
            

            // make the HTTP request
            headerParams.Add("content-type", "text/plain");
            m_ApiClient.CallApi(path, "GET", queryParams, postBody, headerParams, (i_Response) => {
                if (i_Response.m_StatusCode == 200) {
                    if (i_SuccessCallback != null)
                        i_SuccessCallback((ServerInfo) Newtonsoft.Json.JsonConvert.DeserializeObject<ServerInfo>(i_Response.m_TextContent));
                } else {
                    if (i_ErrorCallback != null)
                        i_ErrorCallback(i_Response);
                }
            });

            
        }

        /// <summary>
        /// Get system state This calls blocks while the maintenance flag is true - meaning it will return when a maintenance event is ended.
        /// </summary>
        public void HealthCheck (System.Action i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            

            var path = "/healthcheck";

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            
            

            // make the HTTP request
            headerParams.Add("content-type", "text/plain");
            // The body is ignored; success is signalled by the 200 status alone.
            m_ApiClient.CallApi(path, "GET", queryParams, postBody, headerParams, (i_Response) => {
                if (i_Response.m_StatusCode == 200) {
                    if (i_SuccessCallback != null)
                        i_SuccessCallback();
                } else {
                    if (i_ErrorCallback != null)
                        i_ErrorCallback(i_Response);
                }
            });

            
        }
      }
}
