/*
 * Drives the game's boot and server-error handling against the local test server: boot objects are
 * built, frames run until a condition holds, and assertions read the singletons that
 * ServerManager, LoginManager, ServerErrorHandler and SaveServerManager leave behind. A counter
 * hooked to LoginManager's static m_LoggedOut event in the constructor and unhooked in Dispose
 * lets each test count how many logouts its steps caused. Error tests hand PushError
 * ServerResponse objects built without their constructor, while ServerResponse tests build one
 * from a finished WWW or a real request. The last tests check URL encoding, id timestamps and
 * ServerTime against wall-clock bounds.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using DRAVATRO_Window;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// J6 boot, J7 server errors, J8 ServerResponse and ServerManager helpers, J21 ServerTime.
    /// </summary>
    public class BootTests : GameTest
    {
        /// <summary>
        /// Logouts seen during one test; xUnit creates a new instance for each test, so every test
        /// starts at zero.
        /// </summary>
        int m_LoggedOut = 0;

        public BootTests()
        {
            // The event is static, so it outlives this instance; Dispose must remove the handler,
            // or later tests would also count into this object.
            LoginManager.m_LoggedOut += CountLogout;
        }

        void CountLogout()
        {
            m_LoggedOut++;
        }

        public override void Dispose()
        {
            LoginManager.m_LoggedOut -= CountLogout;
            // The handler is removed first, then GameTest.Dispose starts a new scene.
            base.Dispose();
        }

        static ServerResponse Response(int i_Status, string i_Text)
        {
            // GetUninitializedObject runs no constructor, so only the status and text set below
            // hold values and every other field keeps its default, letting PushError be tested on
            // a status and body alone.
            ServerResponse l_response = (ServerResponse)RuntimeHelpers.GetUninitializedObject(typeof(ServerResponse));
            l_response.m_StatusCode = i_Status;
            l_response.m_TextContent = i_Text;
            return l_response;
        }

        [Fact]
        public void Boot_ReachesTheServerAndLogsInAsGuest()
        {
            BuildBoot();
            // Waits for both login and the loading window being gone, so the checks below see a
            // finished boot.
            Until(() => LoginManager.Instance.m_IsLoggedIn && WindowManager.Instance.GetWindow(WindowID.ID.ServerLoadingWindow) == null);

            Assert.True(ServerManager.m_Initialized);
            Assert.Equal(MIN_CLIENT_VERSION, ServerManager.Instance.m_ServerInfo.minClientVersion);
            // The server runs on this machine, so the server-based clock must agree with the local
            // one within five seconds.
            Assert.InRange((ServerTime.UtcNow - DateTime.UtcNow).TotalSeconds, -5, 5);
            Assert.NotNull(SaveServerManager.Instance.m_LoadGameState.userId);
        }

        [Fact]
        public void Boot_TooOldClientGetsUpdateAppAndIsLoggedOut()
        {
            // One below the server's minimum client version, so the version check fails.
            BuildBoot(MIN_CLIENT_VERSION - 1);
            Until(() => ServerErrorHandler.Instance.m_CurrentError != ServerError.None);

            Assert.Equal(ServerError.UpdateApp, ServerErrorHandler.Instance.m_CurrentError);
            Assert.False(ServerManager.m_Initialized);
            Assert.Null(ServerManager.Instance.m_ServerInfo);
            // Twenty frames give the UpdateApp handling time to act; a count of exactly one shows
            // the logout is not repeated across them.
            Frames(20);
            Assert.False(LoginManager.Instance.m_IsLoggedIn);
            Assert.Equal(1, m_LoggedOut);
        }

        [Fact]
        public void FocusRegained_RechecksTheServer_AndAFailedCheckLogsOut()
        {
            Login();
            // Pausing clears m_Initialized at once; resuming starts a new initialization that the
            // next line waits for.
            Engine.ApplicationPause(true);
            Assert.False(ServerManager.m_Initialized);
            Engine.ApplicationPause(false);
            Until(() => ServerManager.m_Initialized);

            // From here every server call goes under /missing, so the check that regained focus
            // triggers fails and is expected to log out with ServerDisconnected.
            ServerManager.Instance.m_ApiClient.m_BasePath = BasePath + "/missing";
            Engine.ApplicationFocus(false);
            Engine.ApplicationFocus(true);
            Until(() => !LoginManager.Instance.m_IsLoggedIn);
            Assert.Equal(ServerError.ServerDisconnected, ServerErrorHandler.Instance.m_CurrentError);
        }

        [Fact]
        public void ConnectivityPoll_LogsOutWhenTheNetworkIsGone()
        {
            Login();
            // With the network unreachable, one 29 s frame keeps the player logged in and another
            // 1.5 s (30.5 s in all) logs out, so the poll fires between 29 and 30.5 s.
            Application.internetReachability = NetworkReachability.NotReachable;
            Frames(1, 29f);
            Assert.True(LoginManager.Instance.m_IsLoggedIn);
            Frames(1, 1.5f);
            Assert.False(LoginManager.Instance.m_IsLoggedIn);
        }

        [Fact]
        public void ConnectivityPoll_AsksTheVerifierOnceItIsInTheScene()
        {
            Login();
            // Once a verifier exists in the scene the poll consults it; its URL under /missing
            // drives it to Error, and one 31 s frame passes the polling interval seen in the
            // previous test.
            InternetReachabilityVerifier l_verifier = new GameObject("Verifier").AddComponent<InternetReachabilityVerifier>();
            l_verifier.m_CustomURL = BasePath + "/missing";
            Until(() => l_verifier.status == InternetReachabilityVerifier.Status.Error);
            Frames(1, 31f);
            Assert.False(LoginManager.Instance.m_IsLoggedIn);
        }

        /// <summary>
        /// Status rules override the requested ErrorPopup effect: 0 and 502 map to
        /// ServerDisconnected, 406 to UpdateApp, and 401 reads the body's code field, while a 401
        /// with an unknown code, an empty body or a JSON array maps to None.
        /// </summary>
        [Theory]
        [InlineData(0, "", ServerError.ServerDisconnected)]
        [InlineData(502, "", ServerError.ServerDisconnected)]
        [InlineData(406, "", ServerError.UpdateApp)]
        [InlineData(401, "{\"code\":\"invalid_token\"}", ServerError.TokenExpired)]
        [InlineData(401, "{\"code\":\"revoked_token\"}", ServerError.MultipleDevices)]
        [InlineData(401, "{\"code\":\"other\"}", ServerError.None)]
        [InlineData(401, "", ServerError.None)]
        [InlineData(401, "[]", ServerError.None)]
        public void PushError_StatusRulesComeBeforeTheEffect(int i_Status, string i_Text, ServerError i_Expected)
        {
            ServerErrorHandler.Instance.PushError(ServerError.Generic, ServerErrorEffect.ErrorPopup, Response(i_Status, i_Text));

            Assert.Equal(i_Expected, ServerErrorHandler.Instance.m_CurrentError);
            // Zero logouts when the result is None, exactly one for every mapped error.
            Assert.Equal(i_Expected == ServerError.None ? 0 : 1, m_LoggedOut);
            Assert.Null(WindowManager.Instance.GetWindow(WindowID.ID.ServerErrorPopup));
        }

        [Fact]
        public void PushError_PopupShowsTheTitleAndTheErrorText()
        {
            // A 500 with an empty body hits none of the status rules above, so the ErrorPopup
            // effect applies; the window is looked up after one frame.
            ServerErrorHandler.Instance.PushError(ServerError.SaveGame, ServerErrorEffect.ErrorPopup, Response(500, ""));
            Frames(1);

            ServerErrorPopup l_popup = (ServerErrorPopup)WindowManager.Instance.GetWindow(WindowID.ID.ServerErrorPopup);
            Assert.Equal("Server error", l_popup.m_Title.text);
            Assert.Equal(LocalizationManager.Instance.GetString(LocID.id_ServerError_SaveGame), l_popup.m_Description.text);
            // Showing the popup does not log out.
            Assert.Equal(0, m_LoggedOut);
        }

        [Fact]
        public void PushError_OnlyTheFirstQuitGameIsActedOnUntilTheNextLogin()
        {
            Login();
            // An open option popup shows whether quitting closes the windows on screen.
            WindowManager.Instance.AddWindow(WindowID.ID.OptionPopup);
            ServerErrorHandler.Instance.PushError(ServerError.ServerDisconnected, ServerErrorEffect.QuitGame, null);
            // A second QuitGame before any new login is ignored: the count stays one and the
            // message below stays the first error's.
            ServerErrorHandler.Instance.PushError(ServerError.TokenExpired, ServerErrorEffect.QuitGame, null);

            Assert.Equal(1, m_LoggedOut);
            Assert.Null(WindowManager.Instance.GetWindow(WindowID.ID.OptionPopup));
            Assert.Equal(LocalizationManager.Instance.GetString(LocID.id_ServerError_ServerDisconnected), ServerErrorHandler.Instance.GetCurrentErrorMessage());

            // Initializing and logging in again re-arms QuitGame handling, so the next push logs
            // out a second time.
            ServerManager.Instance.Initialize();
            Until(() => LoginManager.Instance.m_IsLoggedIn);
            ServerErrorHandler.Instance.PushError(ServerError.TokenExpired, ServerErrorEffect.QuitGame, null);
            Assert.Equal(2, m_LoggedOut);
        }

        /// <summary>
        /// STATUS header cases: 404 without a reason phrase still reads 404, a bare 200 gives -1, a
        /// 500 keeps the WWW error, a 200 whose body starts as an HTML document becomes 503, and no
        /// header gives 0 with or without an error.
        /// </summary>
        [Theory]
        [InlineData("HTTP/1.1 404 Not Found", "{}", null, 404)]
        [InlineData("HTTP/1.1 200", "{}", null, -1)]
        [InlineData("HTTP/1.1 500 Internal Server Error", "{}", "500 Internal Server Error", 500)]
        [InlineData("HTTP/1.1 200 OK", "<!DOCTYPE html>", null, 503)]
        [InlineData(null, "", null, 0)]
        [InlineData(null, "", "Connection refused", 0)]
        public void ServerResponse_ReadsTheStatusLine(string i_Status, string i_Text, string i_Error, int i_Expected)
        {
            Dictionary<string, string> l_headers = new Dictionary<string, string>();
            // Leaving STATUS out gives a WWW with no status line at all.
            if (i_Status != null)
                l_headers["STATUS"] = i_Status;

            ServerResponse l_response = new ServerResponse(FinishedWWW(i_Text, i_Error, l_headers));

            Assert.Equal(i_Expected, l_response.m_StatusCode);
            // Only the 503 case rewrites ErrorContent, to the empty string; every other case
            // passes the WWW error through unchanged, null included.
            Assert.Equal(i_Expected == 503 ? string.Empty : i_Error, l_response.m_ErrorContent);
        }

        [Fact]
        public void ServerResponse_FromARealWWW_KeepsTheErrorBody()
        {
            // An unknown Authorization token against the save endpoint draws a 401, and
            // ServerResponse must keep the server's JSON error body in TextContent.
            WWW l_www = new WWW(BasePath + "/game/save", null, new Dictionary<string, string> { { "Authorization", "unknown" } });
            Until(() => l_www.isDone);
            ServerResponse l_response = new ServerResponse(l_www);

            Assert.Equal(401, l_response.m_StatusCode);
            Assert.Equal("{\"code\":\"invalid_token\"}", l_response.m_TextContent);
        }

        [Fact]
        public void UrlEncode_AndGetTimestampFromID()
        {
            // An empty map gives an empty string with no question mark; otherwise pairs follow one
            // question mark, are joined by ampersands, and a space encodes as a plus.
            Assert.Equal("", ServerManager.Instance.UrlEncode(new Dictionary<string, string>()));
            Assert.Equal("?a=1&b=x+y", ServerManager.Instance.UrlEncode(new Dictionary<string, string> { { "a", "1" }, { "b", "x y" } }));
            // The id's first eight hex digits, 00000e10, are 3600, so the timestamp is one hour
            // after the Unix epoch.
            Assert.Equal(new DateTime(1970, 1, 1, 1, 0, 0), ServerManager.Instance.GetTimestampFromID("00000e10aaaaaaaaaaaaaaaa"));
        }

        [Fact]
        public void ServerTime_RunsOnFromTheServerStampWithRealTime()
        {
            // The stamp is in milliseconds: 1500 gives 1.5 s after the epoch, and the clock then
            // runs on with real time, so a 300 ms sleep reads as 0.25 to 1.0 s later.
            ServerTime.Initialize(1500);
            DateTime l_start = ServerTime.UtcNow;
            Assert.InRange((l_start - new DateTime(1970, 1, 1)).TotalSeconds, 1.5, 1.6);

            Thread.Sleep(300);
            Assert.InRange((ServerTime.UtcNow - l_start).TotalSeconds, 0.25, 1.0);
            // Now differs from UtcNow by the profile's UtcDifference, to within a tenth of a
            // second.
            Assert.InRange((ServerTime.Now - ServerTime.UtcNow - ProfileManager.Instance.UtcDifference).TotalSeconds, -0.1, 0.1);
        }
    }
}
