using System;
using System.Collections.Generic;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Newtonsoft.Json;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Wraps the /game endpoints. Every method checks its required arguments first and throws
    /// ApiException with code 400 before anything is handed to m_ApiClient. Results and failures
    /// come back only through the callbacks; the methods themselves return nothing.
    /// </summary>
    public class GameApi : IGameApi
    {
        /// <summary>
        /// Public and mutable. Reassigning it redirects every later call made through this
        /// instance, including calls whose callbacks were set up earlier but not yet issued.
        /// </summary>
        public IO.Swagger.Client.ApiClient m_ApiClient;

        /// <summary>
        /// Passing null shares Configuration.DefaultApiClient instead of creating a client. A later
        /// SetBasePath on this object then also moves every other API object that took the default.
        /// </summary>
        public GameApi(IO.Swagger.Client.ApiClient apiClient = null)

        {
            if (apiClient == null) 
                m_ApiClient = IO.Swagger.Client.Configuration.DefaultApiClient;
            else
                m_ApiClient = apiClient;
        }
            
        /// <summary>
        /// Creates a client owned by this instance alone, so SetBasePath here leaves the shared
        /// default untouched.
        /// </summary>
        public GameApi(String basePath)
        {
            m_ApiClient = new IO.Swagger.Client.ApiClient(basePath);
        }

        public void SetBasePath(String basePath)
        {
            // This writes to the client object, not to this API object. When that client is the
            // shared default, every holder of it sees the new path.
            this.m_ApiClient.m_BasePath = basePath;
        }

        public String GetBasePath(String basePath)
        {
            return this.m_ApiClient.m_BasePath;
        }
    
        /// <summary>
        /// gain gain diamonds
        /// </summary>
        /// <remarks>
        /// gain diamonds
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="diamonds">diamonds to give</param>
        /// <returns>Diamonds</returns>
        public void GainDiamonds (string authorization, long? diamonds, Action<Diamonds> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling GainDiamonds");
            // verify the required parameter 'diamonds' is set
            if (diamonds == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'diamonds' when calling GainDiamonds");
            
            var path_ = "/game/diamonds/gain";
            
            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            // A fresh dictionary per call keeps headers from carrying over between requests. It
            // also lets Dictionary.Add run without a duplicate-key exception.
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();

            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            // The amount goes as a bare number in plain text, not a JSON object, so diamonds = 50
            // sends the body "50". The null check above guarantees a value, so the body is never
            // empty.
            postBody = diamonds.ToString();
            // Declares the body as plain text to match the bare number written above.
            HeaderParams.Add("content-type", "text/plain");

            m_ApiClient.CallApi(path_, "POST", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                // Only status 200 counts as success. Any other code, including other 2xx
	                // codes, goes to the error callback with the raw response unparsed.
	                if(i_Response.m_StatusCode == 200)
                    {
	                    // With no success callback the body is never parsed. A body that is not
	                    // valid Diamonds JSON makes DeserializeObject throw inside this handler,
	                    // and that exception does not reach the error callback.
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject<Diamonds>(i_Response.m_TextContent));
                    }else
                    {
	                    // With no error callback, a failed request is dropped without any notice.
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });    
        

        }
        /// <summary>
        /// gain gain gold
        /// </summary>
        /// <remarks>
        /// gain gold
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="gold">gold to give</param>
        /// <returns>Gold</returns>
        public void GainGold (string authorization, long? gold, Action<Gold> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling GainGold");
            // verify the required parameter 'gold' is set
            if (gold == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'gold' when calling GainGold");
            
            var path_ = "/game/gold/gain";
            
            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();
        

            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            // Same plain text encoding as GainDiamonds, so gold = 1200 sends the body "1200".
            postBody = gold.ToString();
            HeaderParams.Add("content-type", "text/plain");

            m_ApiClient.CallApi(path_, "POST", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                // Same outcome rule as GainDiamonds: only 200 parses a Gold, and everything
	                // else goes to the error callback.
	                if(i_Response.m_StatusCode == 200)
                    {
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject<Gold>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });    
	
			
        }
        /// <summary>
        /// getLeaderboard get leaderboard
        /// </summary>
        /// <remarks>
        /// get logged in user 25 best scores
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <returns>InlineResponse2002</returns>
        public void GetLeaderboard (string authorization, Action<InlineResponse2002> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling GetLeaderboard");
            
            var path_ = "/game/leaderboard";
            
            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();
            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            // The content type is sent even though this GET carries no body.
            HeaderParams.Add("content-type", "text/plain");

            m_ApiClient.CallApi(path_, "GET", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                if(i_Response.m_StatusCode == 200)
                    {
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject<InlineResponse2002>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });
        }
        /// <summary>
        /// getMatchmaking get matchmaking player
        /// </summary>
        /// <remarks>
        /// get single player level for matchmaking
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="parkLevel">level of user park</param>
        /// <returns>InlineResponse2003</returns>
        public void GetMatchmaking (string authorization, long? parkLevel, Action<InlineResponse2003> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling GetMatchmaking");
            // verify the required parameter 'parkLevel' is set
            if (parkLevel == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'parkLevel' when calling GetMatchmaking");
            
            var path_ = "/game/matchmaking";
            
            // query params
            Dictionary<string, string> QueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();
            string postBody = null;


            // Reached only with a value, since null was rejected above. The level travels in the
            // query string, not the body.
            if (parkLevel != null) QueryParams.Add("parkLevel", m_ApiClient.ParameterToString(parkLevel)); // query parameter
            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            HeaderParams.Add("content-type", "text/plain");

            m_ApiClient.CallApi(path_, "GET", QueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                if(i_Response.m_StatusCode == 200)
                    {
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject<InlineResponse2003>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });   
        }
        /// <summary>
        /// saveGame get own save
        /// </summary>
        /// <remarks>
        /// Returns the game state of the current player.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <returns>LoadGameState</returns>
        public void GetSave (string authorization, Action<LoadGameState> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling GetSave");
            
            // This is the same path that Save posts to. The HTTP verb alone decides between
            // reading and writing the save.
            var path_ = "/game/save";
            
            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();
            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            HeaderParams.Add("content-type", "text/plain");

            m_ApiClient.CallApi(path_, "GET", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
                    // The reply is parsed as LoadGameState, a different type from the
                    // SaveGameState that Save sends.
                    if(i_Response.m_StatusCode == 200)
                    {
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject<LoadGameState>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });   
        }
        /// <summary>
        /// saveGet get save by facebook id
        /// </summary>
        /// <remarks>
        /// Returns the game state of a given Facebook ID.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="fbid">The facebook id.</param>
        /// <param name="v">Float used for saving version</param>
        /// <returns>LoadGameState</returns>
        public void GetSaveByFacebookId (string authorization, string fbid, double? v, Action<LoadGameState> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling GetSaveByFacebookId");
            // verify the required parameter 'fbid' is set
            if (fbid == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'fbid' when calling GetSaveByFacebookId");
            // verify the required parameter 'v' is set
            if (v == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'v' when calling GetSaveByFacebookId");
            
            var path_ = "/game/save-by-facebook-id";
            
            // query params
            Dictionary<string, string> QueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();

            string postBody = null;

            
            // The id is put in the query string as ParameterToString returns it. No escaping
            // happens in this method.
            if (fbid != null) QueryParams.Add("fbid", m_ApiClient.ParameterToString(fbid)); // query parameter
            // v is a double, so its text form is whatever ParameterToString produces for it.
            if (v != null) QueryParams.Add("v", m_ApiClient.ParameterToString(v)); // query parameter
            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            HeaderParams.Add("content-type", "text/plain");

            m_ApiClient.CallApi(path_, "GET", QueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                if(i_Response.m_StatusCode == 200)
                    {
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject<LoadGameState>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });    
        }
        /// <summary>
        /// saveGet save by user id
        /// </summary>
        /// <remarks>
        /// Returns the game state of a given user ID.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="uid">The user id.</param>
        /// <param name="v">Float used for saving version</param>
        /// <returns>LoadGameState</returns>
        public void GetSaveByUserId (string authorization, string uid, double? v, Action<LoadGameState> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling GetSaveByUserId");
            // verify the required parameter 'uid' is set
            if (uid == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'uid' when calling GetSaveByUserId");
            // verify the required parameter 'v' is set
            if (v == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'v' when calling GetSaveByUserId");
            
            var path_ = "/game/save-by-user-id";
            
            // query params
            Dictionary<string, string> QueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();

            string postBody = null;

            
            // Same handling as fbid in GetSaveByFacebookId. No escaping happens in this method.
            if (uid != null) QueryParams.Add("uid", m_ApiClient.ParameterToString(uid)); // query parameter
            if (v != null) QueryParams.Add("v", m_ApiClient.ParameterToString(v)); // query parameter
            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            HeaderParams.Add("content-type", "text/plain");

            m_ApiClient.CallApi(path_, "GET", QueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                if(i_Response.m_StatusCode == 200)
                    {
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject<LoadGameState>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });    
        }
        /// <summary>
        /// levelUpBuilding level up
        /// </summary>
        /// <remarks>
        /// level up a building
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="levelUpBuildingBody">LevelUpBuilding object that needs to be added to the database</param>
        /// <returns>nothing</returns>
        public void LevelUpBuilding (string authorization, LevelUpBuildingBody levelUpBuildingBody, Action<InlineResponse2001> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling LevelUpBuilding");
            // verify the required parameter 'levelUpBuildingBody' is set
            if (levelUpBuildingBody == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'levelUpBuildingBody' when calling LevelUpBuilding");
            
            var path_ = "/game/building/levelup";
            
            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();
            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            // Newtonsoft default settings write null members as null unless the model's own
            // attributes say otherwise.
            postBody = JsonConvert.SerializeObject(levelUpBuildingBody);
            HeaderParams.Add("content-type", "application/json");

            m_ApiClient.CallApi(path_, "POST", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                if(i_Response.m_StatusCode == 200)
                    {
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject<InlineResponse2001>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });   
        }
        /// <summary>
        /// saveSave game
        /// </summary>
        /// <remarks>
        /// Saves the game state for the current player.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="save">SaveGameState object that needs to be added to the database</param>
        /// <returns>nothing</returns>
        public void Save (string authorization, SaveGameState save, Action i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling Save");
            // verify the required parameter 'save' is set
            if (save == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'save' when calling Save");
            
            var path_ = "/game/save";
            
            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();
            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            // The whole save is serialized the same way as LevelUpBuilding's body, with Newtonsoft
            // defaults.
            postBody = JsonConvert.SerializeObject(save);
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
        /// spend spend diamonds
        /// </summary>
        /// <remarks>
        /// spend diamonds
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="diamonds">diamonds to spend</param>
        /// <returns>Diamonds</returns>
        public void SpendDiamonds (string authorization, long? diamonds, Action<Diamonds> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling SpendDiamonds");
            // verify the required parameter 'diamonds' is set
            if (diamonds == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'diamonds' when calling SpendDiamonds");
            
            var path_ = "/game/diamonds/spend";
            
            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();
            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            // The path alone tells spending from gaining. The body format is identical to
            // GainDiamonds, so diamonds = 30 sends "30".
            postBody = diamonds.ToString();
            HeaderParams.Add("content-type", "text/plain");

            m_ApiClient.CallApi(path_, "POST", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                // Any non-200 reply, whatever its cause, reaches the error callback unparsed.
	                // No balance is returned in that case.
	                if(i_Response.m_StatusCode == 200)
                    {
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject<Diamonds>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });    
        }
        /// <summary>
        /// spend spend gold
        /// </summary>
        /// <remarks>
        /// spend gold
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="authorization">JWT token for authorization</param>
        /// <param name="gold">gold to spend</param>
        /// <returns>Gold</returns>
        public void SpendGold (string authorization, long? gold, Action<Gold> i_SuccessCallback = null, Action<ServerResponse> i_ErrorCallback = null)
        {
			
            // verify the required parameter 'authorization' is set
            if (authorization == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'authorization' when calling SpendGold");
            // verify the required parameter 'gold' is set
            if (gold == null)
                throw new IO.Swagger.Client.ApiException(400, "Missing required parameter 'gold' when calling SpendGold");
            
            var path_ = "/game/gold/spend";
            
            // query params
            Dictionary<string, string> nullQueryParams = new Dictionary<string, string>();
            Dictionary<string, string> HeaderParams = new Dictionary<string, string>();
            string postBody = null;

            if (authorization != null) HeaderParams.Add("Authorization", m_ApiClient.ParameterToString(authorization)); // header parameter
            // Same bare-number body as GainGold. The path alone makes this a spend.
            postBody = gold.ToString();
            HeaderParams.Add("content-type", "text/plain");

            m_ApiClient.CallApi(path_, "POST", nullQueryParams, postBody, HeaderParams, (ServerResponse i_Response) => 
                {
	                if(i_Response.m_StatusCode == 200)
                    {
	                    if (i_SuccessCallback != null)
		                    i_SuccessCallback(JsonConvert.DeserializeObject<Gold>(i_Response.m_TextContent));
                    }else
                    {
	                    if (i_ErrorCallback != null)
		                    i_ErrorCallback(i_Response);
                    }
                });    
        }
    }
}
