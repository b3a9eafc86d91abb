using System;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Every call needs the authorization value. GainDiamonds and SpendDiamonds share one signature
    /// and a Diamonds result, as GainGold and SpendGold do with Gold, so swapping one for the other
    /// still compiles; choose by method name. Save reports no data on success, so stored state has
    /// to be read back with GetSave.
    /// </summary>
    public interface IGameApi
    {
        /// <summary>
        /// Gain or spend diamonds
        /// </summary>
        void GainDiamonds (string authorization, long? diamonds,System.Action<Diamonds> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// Gain or spend gold
        /// </summary>
        void GainGold (string authorization, long? gold,System.Action<Gold> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// get leader board
        /// </summary>
        void GetLeaderboard (string authorization,System.Action<InlineResponse2002> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// get near matches
        /// </summary>
        void GetMatchmaking (string authorization, long? parkLevel,System.Action<InlineResponse2003> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// get users saved game by server ID
        /// </summary>
        void GetSave (string authorization,System.Action<LoadGameState> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// get friend&#39;s saved game by facebook ID
        /// </summary>
        void GetSaveByFacebookId (string authorization, string fbid, double? v,System.Action<LoadGameState> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// get friend&#39;s saved game by server User ID
        /// </summary>
        void GetSaveByUserId (string authorization, string uid, double? v,System.Action<LoadGameState> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// upgrade a building
        /// </summary>
        void LevelUpBuilding (string authorization, LevelUpBuildingBody levelUpBuildingBody,System.Action<InlineResponse2001> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// Save game for logged user
        /// </summary>
        void Save (string authorization, SaveGameState save,System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// Gain or spend diamonds
        /// </summary>
        void SpendDiamonds (string authorization, long? diamonds,System.Action<Diamonds> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// Gain or spend gold
        /// </summary>
        void SpendGold (string authorization, long? gold,System.Action<Gold> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
    }
}
