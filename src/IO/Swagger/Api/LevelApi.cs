using System;
using System.Collections.Generic;
using System.Linq;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Newtonsoft.Json;

namespace IO.Swagger.Api
{
    
    /// <summary>
    /// Wraps the /level endpoints. The rules match GameApi: null arguments throw ApiException with
    /// code 400 before sending, and only status 200 counts as success.
    /// </summary>
    public class LevelApi : ILevelApi
    {
        public IO.Swagger.Client.ApiClient m_ApiClient;

        /// <summary>
        /// Passing null shares Configuration.DefaultApiClient, so base path changes reach every API
        /// object built the same way.
        /// </summary>
        public LevelApi(IO.Swagger.Client.ApiClient apiClient = null)

        {
            if (apiClient == null) 
                m_ApiClient = IO.Swagger.Client.Configuration.DefaultApiClient;
            else
                m_ApiClient = apiClient;
        }
            
        /// <summary>
        /// Creates a client owned by this instance alone.
        /// </summary>
        public LevelApi(String basePath)
        {
            m_ApiClient = new IO.Swagger.Client.ApiClient(basePath);
        }

        public void SetBasePath(String basePath)
        {
            // This writes to the client object, which may be the shared default used by other API
            // objects.
            this.m_ApiClient.m_BasePath = basePath;
        }

        public String GetBasePath(String basePath)
        {
            return this.m_ApiClient.m_BasePath;
        }
    
        /// <summary>
        /// getLevel get level by id
        /// </summary>
        /// <remarks>
        /// Returns the level with id levelId 
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="levelId">id of level to return</param>
        /// <returns>LoadLevel</returns>
        public void GetLevel (string authorization, long? levelId, Action<LoadLevel> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling GetLevel");
            // verify the required parameter 'levelId' is set
            if (levelId == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'levelId' when calling GetLevel");
            
            var path_ = "/level/{levelId}";
            // The id replaces the placeholder in the path. If ParameterToString renders 42 as
            // "42", the path becomes /level/42.
            path_ = path_.Replace("{levelId}", m_ApiClient.ParameterToString(levelId));

            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();

            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            HeaderParams.Add("content-type", "text/plain");

            m_ApiClient.CallApi(path_, "GET", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                if(i_Response.m_StatusCode == 200)
                    {
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject<LoadLevel>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                }); 
        }
        /// <summary>
        /// getLevelByUserId get level by user id
        /// </summary>
        /// <remarks>
        /// Returns the level from a user with id userId 
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="userId">id of the user</param>
        /// <returns>LoadLevel</returns>
        public void GetLevelByUserId (string authorization, string userId, Action< List<LoadLevel>> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling GetLevelByUserId");
            // verify the required parameter 'userId' is set
            if (userId == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'userId' when calling GetLevelByUserId");
            
            var path_ = "/level/byUserId/{userId}";
            // The user id is a free string dropped into the path. No escaping happens in this
            // method, so the final URL depends on what ParameterToString returns.
            path_ = path_.Replace("{userId}", m_ApiClient.ParameterToString(userId));

            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();

            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            HeaderParams.Add("content-type", "text/plain");

            m_ApiClient.CallApi(path_, "GET", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                if(i_Response.m_StatusCode == 200)
                    {
	                    // A JSON array is expected here. A literal null body passes a null list to
	                    // the callback, and [] passes an empty one.
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject< List<LoadLevel>>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });   
        }
        /// <summary>
        /// getMyLevels get own level
        /// </summary>
        /// <remarks>
        /// Returns the level of the current player.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <returns>LoadLevel</returns>
        public void GetMyLevels (string authorization, Action<List<LoadLevel>> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling GetMyLevels");
            
            // GET on /level lists the caller's own levels. POST on the same path in SaveLevel
            // creates one.
            var path_ = "/level";
            
            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();
            string postBody = null;
           
            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            HeaderParams.Add("content-type", "text/plain");

            m_ApiClient.CallApi(path_, "GET", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                if(i_Response.m_StatusCode == 200)
                    {
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject< List<LoadLevel>>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });   
        }
        /// <summary>
        /// postScore post level score
        /// </summary>
        /// <remarks>
        /// post your score for this level
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="levelId">id of level to return</param>
        /// <param name="postScoreBody">PostScore object that needs to be added to the database</param>
        /// <returns>nothing</returns>
        public void PostScore (string authorization, long? levelId, PostScoreBody postScoreBody, Action i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling PostScore");
            // verify the required parameter 'levelId' is set
            if (levelId == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'levelId' when calling PostScore");
            // verify the required parameter 'postScoreBody' is set
            if (postScoreBody == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'postScoreBody' when calling PostScore");
            
            var path_ = "/level/{levelId}/score";
            path_ = path_.Replace("{levelId}", m_ApiClient.ParameterToString(levelId));

            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();
            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            // The score goes in a JSON body while the level id stays in the path, so both must
            // refer to the same level.
            postBody = JsonConvert.SerializeObject(postScoreBody);
            HeaderParams.Add("content-type", "application/json");

            m_ApiClient.CallApi(path_, "POST", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                if(i_Response.m_StatusCode == 200)
                    {
	                    // Success carries no data, and the response body is ignored.
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback();
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });   
        
			
        }
        /// <summary>
        /// saveLevel save level
        /// </summary>
        /// <remarks>
        /// Saves the level configuration for the current player.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="level">SaveLevel object that needs to be added to the database</param>
        /// <returns>Returns the new id of created game.</returns>
        public void SaveLevel (string authorization, SaveLevel level, Action<InlineResponse2004> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling SaveLevel");
            // verify the required parameter 'level' is set
            if (level == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'level' when calling SaveLevel");
            
            // Same path as GetMyLevels. Here the POST verb selects creating a level rather than
            // listing them.
            var path_ = "/level";
            
            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();
            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            postBody = JsonConvert.SerializeObject(level);
            HeaderParams.Add("content-type", "application/json");

            m_ApiClient.CallApi(path_, "POST", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                if(i_Response.m_StatusCode == 200)
                    {
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject<InlineResponse2004>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });   
        }
        /// <summary>
        /// updateLevel update level
        /// </summary>
        /// <remarks>
        /// update level
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="levelId">id of level to return</param>
        /// <param name="level">SaveLevel object that needs to be added to the database</param>
        /// <returns>nothing</returns>
        public void UpdateLevel (string authorization, long? levelId, SaveLevel level, Action i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling UpdateLevel");
            // verify the required parameter 'levelId' is set
            if (levelId == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'levelId' when calling UpdateLevel");
            // verify the required parameter 'level' is set
            if (level == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'level' when calling UpdateLevel");
            
            var path_ = "/level/{levelId}";
            // Update also uses POST. Only the id in the path tells it apart from SaveLevel.
            path_ = path_.Replace("{levelId}", m_ApiClient.ParameterToString(levelId));

            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();
            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            postBody = JsonConvert.SerializeObject(level);
            HeaderParams.Add("content-type", "application/json");

            m_ApiClient.CallApi(path_, "POST", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                if(i_Response.m_StatusCode == 200)
                    {
	                    // Success carries no data, and the response body is ignored.
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback();
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });    
			
        }
    }
}
