using System;
using System.Collections.Generic;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// SaveLevel creates a level and reports an InlineResponse2004. UpdateLevel writes to the level
    /// named by levelId and reports nothing, as PostScore does. GetLevelByUserId and GetMyLevels
    /// both give a List of LoadLevel.
    /// </summary>
    public interface ILevelApi
    {
        /// <summary>
        /// get user&#39;s level by LevelID
        /// </summary>
        void GetLevel (string authorization, long? levelId,System.Action<LoadLevel> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// get user&#39;s levels by UserID
        /// </summary>
        void GetLevelByUserId (string authorization, string userId,System.Action<List<LoadLevel>> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// get current users levels
        /// </summary>
        void GetMyLevels (string authorization,System.Action<List<LoadLevel>> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// post level score
        /// </summary>
        void PostScore (string authorization, long? levelId, PostScoreBody postScoreBody,System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// create a level
        /// </summary>
        void SaveLevel (string authorization, SaveLevel level,System.Action<InlineResponse2004> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// save level
        /// </summary>
        void UpdateLevel (string authorization, long? levelId, SaveLevel level,System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
    }
}
