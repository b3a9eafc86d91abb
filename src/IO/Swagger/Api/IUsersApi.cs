using System;
using System.Collections.Generic;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// FacebookLogin and GuestLogin are the only calls here with no authorization argument, so they
    /// can run before any session exists; every other call needs one. LinkFacebookAccount takes the
    /// Facebook token separately from the authorization value. CheaterLogin yields an AccessToken,
    /// not an InlineResponse200. Calls whose success callback takes no argument give no data back.
    /// </summary>
    public interface IUsersApi
    {
        /// <summary>
        /// forever unique cheater
        /// </summary>
        void CheaterLogin (string authorization, CheaterLoginBody cheaterLoginBody,System.Action<AccessToken> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// user info from a facebook token
        /// </summary>
        void FacebookLogin (FacebookLoginInfo facebookLoginInfo,System.Action<InlineResponse200> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// delete user profile and subscription
        /// </summary>
        void ForgetUser (string authorization,System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// get player public stats by userid
        /// </summary>
        void GetPublicUser (string authorization, string userid,System.Action<PublicUser> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// get a bunch of users from facebook
        /// </summary>
        void GetRandomFacebookUsers (string authorization, double? count,System.Action<List<PublicUser>> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// Get a unique guest and an access token
        /// </summary>
        void GuestLogin (GuestLoginInfo guestLoginInfo,System.Action<InlineResponse200> i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// link a user to a facebook account
        /// </summary>
        void LinkFacebookAccount (string authorization, string facebookAccessToken,System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// Delete all users Authorizations for all devices
        /// </summary>
        void Logout (string authorization,System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// update user park level
        /// </summary>
        void SetParkLevel (string authorization, SetParkLevelBody setParkLevelBody,System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
        /// <summary>
        /// save player info
        /// </summary>
        void SetPlayerInfo (string authorization, GuestPlayerInfo guestPlayerInfo,System.Action i_SuccessCallback, System.Action<ServerResponse> i_ErrorCallback);
    }
}
