using System;
using System.Collections.Generic;
using System.Linq;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// User, login and identity endpoints. Methods that take authorization throw ApiException(400)
    /// when it is null, before any request; an empty string passes that check and is still sent as
    /// the header. Other required arguments are checked the same way.
    /// </summary>
    public class UsersApi : IUsersApi
    {
        public ApiClient m_ApiClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersApi"/> class
        /// using Configuration.DefaultApiClient
        /// </summary>
        /// <param name="apiClient"> an instance of ApiClient (optional)</param>
        public UsersApi(ApiClient apiClient = null)
        {
            // With no client given, the shared Configuration.DefaultApiClient is used. A base path
            // change made through any API object sharing it then applies to all of them.
            if (apiClient == null) // use the default one in Configuration
                this.m_ApiClient = Configuration.DefaultApiClient;
            else
                this.m_ApiClient = apiClient;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersApi"/> class
        /// </summary>
        public UsersApi(String basePath)
        {
            // A client of its own; its base path is independent of the default one.
            this.m_ApiClient = new ApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
            // When this instance holds the default client, this moves every API object that shares
            // it.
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
        /// Login as a cheater admin (for operations/debug only)
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when a required parameter is missing</exception>
        /// <param name="authorization">Default authorization token obtained from user/login API</param>
        /// <returns>AccessToken</returns>
        public void CheaterLogin (string authorization, CheaterLoginBody cheaterLoginBody, System.Action<AccessToken> i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            
            // verify the required parameter 'authorization' is set
            if (authorization == null) throw new ApiException(400, "Missing required parameter 'authorization' when calling CheaterLogin");
            
            // verify the required parameter 'cheaterLoginBody' is set
            if (cheaterLoginBody == null) throw new ApiException(400, "Missing required parameter 'cheaterLoginBody' when calling CheaterLogin");
            

            // Needs both the authorization header and the password body; a null in either throws
            // before the request.
            var path = "/cheat/login";

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            // The token travels as the Authorization header after ParameterToString, never inside
            // the JSON body.
            if (authorization != null) headerParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            // Serializes to a single "password" key taken from the field name.
            postBody = Newtonsoft.Json.JsonConvert.SerializeObject(cheaterLoginBody); // http body (model) parameter
             
            

            // make the HTTP request
            headerParams.Add("content-type", "application/json");
            m_ApiClient.CallApi(path, "POST", queryParams, postBody, headerParams, (i_Response) => {
                // Only 200 is success; any other status, including other 2xx codes, goes to the
                // error callback.
                if (i_Response.m_StatusCode == 200) {
                    // An empty 200 body deserializes to null, so the callback can receive a null
                    // AccessToken.
                    if (i_SuccessCallback != null)
                        i_SuccessCallback((AccessToken) Newtonsoft.Json.JsonConvert.DeserializeObject<AccessToken>(i_Response.m_TextContent));
                } else {
                    // Without an error callback, a failed call produces no notification.
                    if (i_ErrorCallback != null)
                        i_ErrorCallback(i_Response);
                }
            });

            
        }

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when a required parameter is missing</exception>
        /// <returns>InlineResponse200</returns>
        public void FacebookLogin (FacebookLoginInfo facebookLoginInfo, System.Action<InlineResponse200> i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            
            // verify the required parameter 'facebookLoginInfo' is set
            if (facebookLoginInfo == null) throw new ApiException(400, "Missing required parameter 'facebookLoginInfo' when calling FacebookLogin");
            

            // No Authorization header: this call obtains the token, returned in accessToken
            // alongside gameConfig in InlineResponse200.
            var path = "/facebook-login";

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            
            // Keys facebookAccessToken and clientVersion come straight from the field names of
            // FacebookLoginInfo.
            postBody = Newtonsoft.Json.JsonConvert.SerializeObject(facebookLoginInfo); // http body (model) parameter
             
            

            // make the HTTP request
            headerParams.Add("content-type", "application/json");
            m_ApiClient.CallApi(path, "POST", queryParams, postBody, headerParams, (i_Response) => {
                // Any status other than 200 goes to the error callback; no exception is thrown for
                // it.
                if (i_Response.m_StatusCode == 200) {
                    // Parsing runs inside the response callback, so a malformed body throws there
                    // rather than reaching i_ErrorCallback.
                    if (i_SuccessCallback != null)
                        i_SuccessCallback((InlineResponse200) Newtonsoft.Json.JsonConvert.DeserializeObject<InlineResponse200>(i_Response.m_TextContent));
                } else {
                    if (i_ErrorCallback != null)
                        i_ErrorCallback(i_Response);
                }
            });

            
        }

        /// <summary>
        /// Delete an user and its related data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when a required parameter is missing</exception>
        /// <param name="authorization">Default authorization token obtained from user/login API</param>
        public void ForgetUser (string authorization, System.Action i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            
            // verify the required parameter 'authorization' is set
            if (authorization == null) throw new ApiException(400, "Missing required parameter 'authorization' when calling ForgetUser");
            

            // POST with no body; the only user-specific input sent is the Authorization header.
            var path = "/user/forget";

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            if (authorization != null) headerParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
             
            

            // make the HTTP request
            headerParams.Add("content-type", "text/plain");
            m_ApiClient.CallApi(path, "POST", queryParams, postBody, headerParams, (i_Response) => {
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
        /// Get a public user details
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when a required parameter is missing</exception>
        /// <param name="authorization">Default authorization token obtained from user/login API</param>
        /// <param name="userid">User id</param>
        /// <returns>PublicUser</returns>
        public void GetPublicUser (string authorization, string userid, System.Action<PublicUser> i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            
            // verify the required parameter 'authorization' is set
            if (authorization == null) throw new ApiException(400, "Missing required parameter 'authorization' when calling GetPublicUser");
            
            // verify the required parameter 'userid' is set
            if (userid == null) throw new ApiException(400, "Missing required parameter 'userid' when calling GetPublicUser");
            

            var path = "/user/{userid}";
            // Replace swaps the {userid} placeholder for ParameterToString(userid); a userid
            // rendered as "42" gives "/user/42".
            path = path.Replace("{" + "userid" + "}", m_ApiClient.ParameterToString(userid));

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            if (authorization != null) headerParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
             
            

            // make the HTTP request
            headerParams.Add("content-type", "text/plain");
            m_ApiClient.CallApi(path, "GET", queryParams, postBody, headerParams, (i_Response) => {
                if (i_Response.m_StatusCode == 200) {
                    // Parsed inside the callback; a 200 whose body is not a PublicUser object
                    // throws there.
                    if (i_SuccessCallback != null)
                        i_SuccessCallback((PublicUser) Newtonsoft.Json.JsonConvert.DeserializeObject<PublicUser>(i_Response.m_TextContent));
                } else {
                    if (i_ErrorCallback != null)
                        i_ErrorCallback(i_Response);
                }
            });

            
        }

        /// <summary>
        /// Get public random users obtained from facebook
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when a required parameter is missing</exception>
        /// <param name="authorization">Default authorization token obtained from user/login API</param>
        /// <param name="count">Amount of random users to get (optional)</param>
        /// <returns>List&lt;PublicUser&gt;</returns>
        public void GetRandomFacebookUsers (string authorization, double? count, System.Action<List<PublicUser>> i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            
            // verify the required parameter 'authorization' is set
            if (authorization == null) throw new ApiException(400, "Missing required parameter 'authorization' when calling GetRandomFacebookUsers");
            

            var path = "/user/randomFacebook";

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            // count is optional: when null, the query key is left out entirely rather than sent
            // empty.
            if (count != null) queryParams.Add("count", m_ApiClient.ParameterToString(count)); // query parameter
            if (authorization != null) headerParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
             
            

            // make the HTTP request
            headerParams.Add("content-type", "text/plain");
            m_ApiClient.CallApi(path, "GET", queryParams, postBody, headerParams, (i_Response) => {
                if (i_Response.m_StatusCode == 200) {
                    // Expects a JSON array; a 200 carrying an object or malformed text throws
                    // during deserialization in this callback.
                    if (i_SuccessCallback != null)
                        i_SuccessCallback((List<PublicUser>) Newtonsoft.Json.JsonConvert.DeserializeObject<List<PublicUser>>(i_Response.m_TextContent));
                } else {
                    if (i_ErrorCallback != null)
                        i_ErrorCallback(i_Response);
                }
            });

            
        }

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when a required parameter is missing</exception>
        /// <returns>InlineResponse200</returns>
        public void GuestLogin (GuestLoginInfo guestLoginInfo, System.Action<InlineResponse200> i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            
            // verify the required parameter 'guestLoginInfo' is set
            if (guestLoginInfo == null) throw new ApiException(400, "Missing required parameter 'guestLoginInfo' when calling GuestLogin");
            

            // No Authorization header is sent; the token comes back in
            // InlineResponse200.accessToken.
            var path = "/guest-login";

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            
            // Keys deviceId and clientVersion come from the GuestLoginInfo field names.
            postBody = Newtonsoft.Json.JsonConvert.SerializeObject(guestLoginInfo); // http body (model) parameter
             
            

            // make the HTTP request
            headerParams.Add("content-type", "application/json");
            m_ApiClient.CallApi(path, "POST", queryParams, postBody, headerParams, (i_Response) => {
                if (i_Response.m_StatusCode == 200) {
                    if (i_SuccessCallback != null)
                        i_SuccessCallback((InlineResponse200) Newtonsoft.Json.JsonConvert.DeserializeObject<InlineResponse200>(i_Response.m_TextContent));
                } else {
                    if (i_ErrorCallback != null)
                        i_ErrorCallback(i_Response);
                }
            });

            
        }

        /// <summary>
        /// Link a facebook account to an existing identity - guest for example
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when a required parameter is missing</exception>
        /// <param name="authorization">Default authorization token obtained from user/login API</param>
        public void LinkFacebookAccount (string authorization, string facebookAccessToken, System.Action i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            
            // verify the required parameter 'authorization' is set
            if (authorization == null) throw new ApiException(400, "Missing required parameter 'authorization' when calling LinkFacebookAccount");
            
            // verify the required parameter 'facebookAccessToken' is set
            if (facebookAccessToken == null) throw new ApiException(400, "Missing required parameter 'facebookAccessToken' when calling LinkFacebookAccount");
            

            // Needs both the existing authorization and the facebook token; either one null throws
            // before the request.
            var path = "/identity-providers/facebook/link";

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            if (authorization != null) headerParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            // The token is sent as the raw text/plain body, not JSON, so any quotes or whitespace
            // in it reach the server unchanged. An empty string passes the null check.
            postBody = facebookAccessToken.ToString(); // http body (model) parameter
             
            

            // make the HTTP request
            headerParams.Add("content-type", "text/plain");
            m_ApiClient.CallApi(path, "POST", queryParams, postBody, headerParams, (i_Response) => {
                if (i_Response.m_StatusCode == 200) {
                    // The success callback gets no data; a 200 is all that is checked.
                    if (i_SuccessCallback != null)
                        i_SuccessCallback();
                } else {
                    if (i_ErrorCallback != null)
                        i_ErrorCallback(i_Response);
                }
            });

            
        }

        /// <summary>
        /// Logout with no parameters
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when a required parameter is missing</exception>
        /// <param name="authorization">Default authorization token obtained from user/login API</param>
        public void Logout (string authorization, System.Action i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            
            // verify the required parameter 'authorization' is set
            if (authorization == null) throw new ApiException(400, "Missing required parameter 'authorization' when calling Logout");
            

            // POST with no body; only the Authorization header is sent with it.
            var path = "/identity-providers/logout";

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            if (authorization != null) headerParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
             
            

            // make the HTTP request
            headerParams.Add("content-type", "text/plain");
            m_ApiClient.CallApi(path, "POST", queryParams, postBody, headerParams, (i_Response) => {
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
        /// Set a park level, only for the local user
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when a required parameter is missing</exception>
        /// <param name="authorization">Default authorization token obtained from user/login API</param>
        public void SetParkLevel (string authorization, SetParkLevelBody setParkLevelBody, System.Action i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            
            // verify the required parameter 'authorization' is set
            if (authorization == null) throw new ApiException(400, "Missing required parameter 'authorization' when calling SetParkLevel");
            
            // verify the required parameter 'setParkLevelBody' is set
            if (setParkLevelBody == null) throw new ApiException(400, "Missing required parameter 'setParkLevelBody' when calling SetParkLevel");
            

            // Both authorization and setParkLevelBody are required; null in either throws before
            // the request.
            var path = "/user/parklevel";

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            if (authorization != null) headerParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            // JSON keys are whatever field names or attributes SetParkLevelBody declares.
            postBody = Newtonsoft.Json.JsonConvert.SerializeObject(setParkLevelBody); // http body (model) parameter
             
            

            // make the HTTP request
            headerParams.Add("content-type", "application/json");
            m_ApiClient.CallApi(path, "POST", queryParams, postBody, headerParams, (i_Response) => {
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
        /// Set user info, this is only available for guest user
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when a required parameter is missing</exception>
        /// <param name="authorization">Default authorization token obtained from user/login API</param>
        public void SetPlayerInfo (string authorization, GuestPlayerInfo guestPlayerInfo, System.Action i_SuccessCallback = null, System.Action<ServerResponse> i_ErrorCallback = null)
        {
            
            // verify the required parameter 'authorization' is set
            if (authorization == null) throw new ApiException(400, "Missing required parameter 'authorization' when calling SetPlayerInfo");
            
            // verify the required parameter 'guestPlayerInfo' is set
            if (guestPlayerInfo == null) throw new ApiException(400, "Missing required parameter 'guestPlayerInfo' when calling SetPlayerInfo");
            

            var path = "/userinfo";

            // query params
            Dictionary<String, String> queryParams = new Dictionary<String, String>();
            // header params
            Dictionary<String, String> headerParams = new Dictionary<String, String>();
            // form params
            String postBody = null;

            if (authorization != null) headerParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            // GuestPlayerInfo serializes under its attribute keys "g" and "n", not gender and
            // name.
            postBody = Newtonsoft.Json.JsonConvert.SerializeObject(guestPlayerInfo); // http body (model) parameter
             
            

            // make the HTTP request
            headerParams.Add("content-type", "application/json");
            m_ApiClient.CallApi(path, "POST", queryParams, postBody, headerParams, (i_Response) => {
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
