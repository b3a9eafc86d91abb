/*
 * Drives the client API classes for users, games, levels, notifications, admin and the server
 * against a running server, asserting the values calls return and the status codes of calls that
 * must be refused. Each test makes its own guest tokens with GuestToken. Calls go through the
 * helpers Get, Do and Fail from GameTest, which hand each call a success callback s and an error
 * callback e; Fail passes null for success and gives back the failure, whose status code and body
 * are checked. Inside a test the order of calls matters, because later calls read balances, saves,
 * levels and notifications that earlier calls wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// J1 to J5: each API class against the server stand-in.
    /// </summary>
    public class ApiTests : GameTest
    {
        /// <summary>
        /// Finds the user behind a token by loading that user's own save and reading its userId;
        /// the tests use it wherever they need the id for a token rather than the token itself.
        /// </summary>
        static string UserId(string i_Token)
        {
            return Get<LoadGameState>((s, e) => new GameApi(BasePath).GetSave(i_Token, s, e)).userId;
        }

        [Fact]
        public void UsersApi_LogsInNamesLinksAndLogsOut()
        {
            UsersApi l_users = new UsersApi(BasePath);
            string l_token = GuestToken();
            // A fresh GUID is linked as this guest's Facebook id and, further down, is also sent
            // as the Facebook access token; the test expects the server to map that token back to
            // the same user.
            string l_facebook = Guid.NewGuid().ToString();

            Do((s, e) => l_users.SetPlayerInfo(l_token, new GuestPlayerInfo { name = "Ann", gender = "f" }, s, e));
            Do((s, e) => l_users.SetParkLevel(l_token, new SetParkLevelBody { parkLevel = 7 }, s, e));
            Do((s, e) => l_users.LinkFacebookAccount(l_token, l_facebook, s, e));
            PublicUser l_me = Get<PublicUser>((s, e) => l_users.GetPublicUser(l_token, UserId(l_token), s, e));
            // One tuple compares all four fields at once; parkLevel is nullable, so its Value is
            // compared with 7L.
            Assert.Equal(("Ann", "f", 7L, l_facebook), (l_me.name, l_me.gender, l_me.parkLevel.Value, l_me.facebookId));

            string l_other = GuestToken();
            // A second guest asks for up to 500 random Facebook users, and the test expects the
            // first guest, which was just linked, to be among them.
            Assert.Contains(Get<List<PublicUser>>((s, e) => l_users.GetRandomFacebookUsers(l_other, 500, s, e)), u => u.userId == l_me.userId);
            InlineResponse200 l_facebookLogin = Get<InlineResponse200>((s, e) => l_users.FacebookLogin(new FacebookLoginInfo { facebookAccessToken = l_facebook, clientVersion = MIN_CLIENT_VERSION }, s, e));
            // Facebook login gives a new token for the same user. The next assert expects the old
            // guest token to be refused with a body containing "revoked_token".
            Assert.Equal(l_me.userId, UserId(l_facebookLogin.accessToken.token));
            Assert.Contains("revoked_token", Fail(e => l_users.SetParkLevel(l_token, new SetParkLevelBody { parkLevel = 1 }, null, e)).m_TextContent);

            // A wrong password is refused with 403. The right one gives l_other a new token, which
            // works once for Logout and gets 401 on a second Logout.
            Assert.Equal(403, Fail(e => l_users.CheaterLogin(l_other, new CheaterLoginBody { password = "wrong" }, null, e)).m_StatusCode);
            string l_cheat = Get<AccessToken>((s, e) => l_users.CheaterLogin(l_other, new CheaterLoginBody { password = ADMIN_PASSWORD }, s, e)).token;
            Do((s, e) => l_users.Logout(l_cheat, s, e));
            Assert.Equal(401, Fail(e => l_users.Logout(l_cheat, null, e)).m_StatusCode);
            // After ForgetUser, the forgotten user's token is refused with 401.
            Do((s, e) => l_users.ForgetUser(l_other, s, e));
            Assert.Equal(401, Fail(e => l_users.GetPublicUser(l_other, l_me.userId, null, e)).m_StatusCode);
        }

        [Fact]
        public void GameApi_KeepsBalancesSavesAndFindsOtherParks()
        {
            GameApi l_game = new GameApi(BasePath);
            UsersApi l_users = new UsersApi(BasePath);
            string l_token = GuestToken();
            string l_host = GuestToken();
            // Gives a park level from 100000 to 199999 that changes between runs, for example
            // 112345 when the ticks end in 12345, so matchmaking at that level and the Facebook id
            // "fb-" plus the level are expected to find this run's host.
            long l_parkLevel = 100000 + DateTime.UtcNow.Ticks % 100000;
            Do((s, e) => l_users.SetParkLevel(l_host, new SetParkLevelBody { parkLevel = l_parkLevel }, s, e));
            Do((s, e) => l_users.LinkFacebookAccount(l_host, "fb-" + l_parkLevel, s, e));

            // A fresh guest starts with no gold: gaining 100 gives 100 and spending 30 gives 70.
            // Spending 71 then exceeds the balance and gets 400, and the balance stays at 70, as
            // the save read below shows.
            Assert.Equal(100, Get<Gold>((s, e) => l_game.GainGold(l_token, 100, s, e)).gold);
            Assert.Equal(70, Get<Gold>((s, e) => l_game.SpendGold(l_token, 30, s, e)).gold);
            Assert.Equal(400, Fail(e => l_game.SpendGold(l_token, 71, null, e)).m_StatusCode);
            // Diamonds follow the same path: gaining 5 gives 5 and spending 2 leaves 3.
            Assert.Equal(5, Get<Diamonds>((s, e) => l_game.GainDiamonds(l_token, 5, s, e)).diamonds);
            Assert.Equal(3, Get<Diamonds>((s, e) => l_game.SpendDiamonds(l_token, 2, s, e)).diamonds);
            // The test expects one level-up to bring a fresh guest's TicketOffice to level 2.
            Assert.Equal(2, Get<InlineResponse2001>((s, e) => l_game.LevelUpBuilding(l_token, new LevelUpBuildingBody { buildingType = "TicketOffice" }, s, e)).newLevel);

            // The saved value "x y+z" is expected to come back as "x y z", so the round trip turns
            // "+" into a space. Any change to how save data is encoded changes what the next
            // assert sees.
            Do((s, e) => l_game.Save(l_token, new SaveGameState { version = 2, gameData = new Dictionary<string, object> { { "a", "x y+z" } } }, s, e));
            LoadGameState l_save = Get<LoadGameState>((s, e) => l_game.GetSave(l_token, s, e));
            // Besides the version and the data, the save's ud must carry the gold, diamonds and
            // TicketOffice level left by the calls above.
            Assert.Equal((2L, "x y z", 70L, 3L, 2L), (l_save.version.Value, (string)l_save.gameData["a"], l_save.ud.gold.Value, l_save.ud.diamonds.Value, l_save.ud.ticketOfficeLevel.Value));

            InlineResponse2003 l_match = Get<InlineResponse2003>((s, e) => l_game.GetMatchmaking(l_token, l_parkLevel, s, e));
            // Loading the matched user's save by user id, and loading the host's save by its
            // Facebook id, must both give the matched id. Both hold only when matchmaking returned
            // the host.
            Assert.Equal(l_match.ui.userId, Get<LoadGameState>((s, e) => l_game.GetSaveByUserId(l_token, l_match.ui.userId, 1, s, e)).userId);
            Assert.Equal(l_match.ui.userId, Get<LoadGameState>((s, e) => l_game.GetSaveByFacebookId(l_token, "fb-" + l_parkLevel, 1, s, e)).userId);
            Assert.Equal(404, Fail(e => l_game.GetSaveByUserId(l_token, "nobody", 1, null, e)).m_StatusCode);
            // Only asks that the guest has a rank of at least 1, because other users' scores
            // change the exact rank.
            Assert.True(Get<InlineResponse2002>((s, e) => l_game.GetLeaderboard(l_token, s, e)).rank >= 1);
        }

        [Fact]
        public void LevelApi_AndNotificationApi_CountPlaysAndTellTheOwner()
        {
            LevelApi l_levels = new LevelApi(BasePath);
            UsersApi l_users = new UsersApi(BasePath);
            string l_owner = GuestToken();
            string l_visitor = GuestToken();

            // Saving a level returns its new id. The owner may update it to version 2, but the
            // visitor's update is refused with 403.
            long l_id = Get<InlineResponse2004>((s, e) => l_levels.SaveLevel(l_owner, new SaveLevel { levelData = "{\"steps\":1}", version = 1 }, s, e)).levelId.Value;
            Do((s, e) => l_levels.UpdateLevel(l_owner, l_id, new SaveLevel { levelData = "{\"steps\":2}", version = 2 }, s, e));
            Assert.Equal(403, Fail(e => l_levels.UpdateLevel(l_visitor, l_id, new SaveLevel { levelData = "x" }, null, e)).m_StatusCode);
            // The visitor's score of 80 is expected to count as one play and to send the owner one
            // level_played notification.
            Do((s, e) => l_levels.PostScore(l_visitor, l_id, new PostScoreBody { score = 80 }, s, e));

            LoadLevel l_level = Get<LoadLevel>((s, e) => l_levels.GetLevel(l_visitor, l_id, s, e));
            Assert.Equal(("{\"steps\":2}", 2L, 1L), (l_level.levelData, l_level.version.Value, l_level.playCount.Value));
            Assert.Single(Get<List<LoadLevel>>((s, e) => l_levels.GetMyLevels(l_owner, s, e)));
            Assert.Equal(l_id, Get<List<LoadLevel>>((s, e) => l_levels.GetLevelByUserId(l_visitor, l_level.userId, s, e)).Single().levelId);

            NotificationApi l_notifications = new NotificationApi(BasePath);
            // Single requires exactly one notification. Because the second read just after must be
            // empty, reading notifications removes them.
            Notification l_played = Get<List<Notification>>((s, e) => l_notifications.GetMyNotifications(l_owner, s, e)).Single();
            // The notification carries the level id as a string, so it is compared with
            // l_id.ToString().
            Assert.Equal(("level_played", 80L, l_id.ToString()), (l_played.type, l_played.level_played.score.Value, l_played.level_played.levelId));
            Assert.Empty(Get<List<Notification>>((s, e) => l_notifications.GetMyNotifications(l_owner, s, e)));
            Assert.Equal(401, Fail(e => l_notifications.GetMyNotifications("unknown", null, e)).m_StatusCode);
        }

        [Fact]
        public void AdminApi_NeedsTheAdminTokenAndMessagesEveryUser()
        {
            AdminApi l_admin = new AdminApi(BasePath);
            UsersApi l_users = new UsersApi(BasePath);
            string l_player = GuestToken();
            // The admin token comes from CheaterLogin with the admin password, made from a
            // throwaway guest, and is kept apart from the player's token.
            string l_token = Get<AccessToken>((s, e) => l_users.CheaterLogin(GuestToken(), new CheaterLoginBody { password = ADMIN_PASSWORD }, s, e)).token;

            Assert.Equal(403, Fail(e => l_admin.GetGameConfig(l_player, null, e)).m_StatusCode);
            GameConfig l_config = Get<GameConfig>((s, e) => l_admin.GetGameConfig(l_token, s, e));
            // The price is changed on the fetched config and written back. Reading it again must
            // give 12 as a long, the type the client returns for numbers in balancing.
            l_config.balancing["fishPrice"] = 12;
            Do((s, e) => l_admin.SetGameConfig(l_token, l_config, s, e));
            Assert.Equal(12L, Get<GameConfig>((s, e) => l_admin.GetGameConfig(l_token, s, e)).balancing["fishPrice"]);
            // At least two users must be live, since this test just made two guests.
            Assert.InRange(Get<long>((s, e) => l_admin.GetLiveUserCount(l_token, s, e)), 2L, long.MaxValue);

            // A message sent to every user must be the fresh player's only notification, with its
            // title and its gift of 3 food.
            Do((s, e) => l_admin.SendMessage(l_token, new Message { title = "Hi", text = "Gift", gifts = new MessageGifts { food = 3 } }, s, e));
            Notification l_message = Get<List<Notification>>((s, e) => new NotificationApi(BasePath).GetMyNotifications(l_player, s, e)).Single();
            Assert.Equal(("message", "Hi", 3L), (l_message.type, l_message.message.title, l_message.message.gifts.food.Value));
            // With a wrong token Nuke is refused with 403.
            Assert.Equal(403, Fail(e => l_admin.Nuke("wrong", null, e)).m_StatusCode);
        }

        [Fact]
        public void ServerApi_GivesServerInfoAndMapsADeviceToAUser()
        {
            ServerApi l_server = new ServerApi(BasePath);
            ServerInfo l_info = Get<ServerInfo>((s, e) => l_server.GetServerInfo(s, e));
            Assert.Equal(MIN_CLIENT_VERSION, l_info.minClientVersion);
            // ts is in Unix milliseconds and must be within five seconds of this machine's clock
            // either way.
            Assert.InRange(l_info.ts.Value, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 5000, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 5000);
            Do((s, e) => l_server.HealthCheck(s, e));
            Do((s, e) => l_server.GetDebugServerInfo(s, e));

            UsersApi l_users = new UsersApi(BasePath);
            string l_userId = UserId(GuestToken());
            string l_device = Guid.NewGuid().ToString();
            // Ties a new device id to an existing user. A guest login from that device must then
            // come back as the same user, and an unknown user id gets 404.
            Do((s, e) => l_server.DebugUserInfo(new DebugUserInfoBody { userId = l_userId, deviceId = l_device }, s, e));
            Assert.Equal(l_userId, UserId(GuestToken(l_device)));
            Assert.Equal(404, Fail(e => l_server.DebugUserInfo(new DebugUserInfoBody { userId = "nobody", deviceId = l_device }, null, e)).m_StatusCode);
        }

        [Fact]
        public void MissingRequiredArgument_Throws400BeforeSending()
        {
            // Each call below passes null for a required argument and no callbacks. The test
            // expects it to throw ApiException with code 400 itself, rather than reporting through
            // an error callback.
            Assert.Equal(400, Assert.Throws<ApiException>(() => new UsersApi(BasePath).GuestLogin(null)).m_ErrorCode);
            Assert.Equal(400, Assert.Throws<ApiException>(() => new GameApi(BasePath).GainGold("token", null)).m_ErrorCode);
            Assert.Equal(400, Assert.Throws<ApiException>(() => new LevelApi(BasePath).GetLevelByUserId("token", null)).m_ErrorCode);
            Assert.Equal(400, Assert.Throws<ApiException>(() => new NotificationApi(BasePath).GetMyNotifications(null)).m_ErrorCode);
            Assert.Equal(400, Assert.Throws<ApiException>(() => new AdminApi(BasePath).Nuke(null)).m_ErrorCode);
            Assert.Equal(400, Assert.Throws<ApiException>(() => new ServerApi(BasePath).DebugUserInfo(null)).m_ErrorCode);
        }
    }
}
