/*
 * Exercises SaveServerManager's save flow against the test server: two int blobs are registered
 * under dotted ids, stored in the user data under underscored keys (Test.Park becomes Test_Park),
 * and read back from the server save or the local file. Restart starts a new scene on the same
 * device and logs in again, registering the blobs in the start callback so loading finds them; a
 * value of -1 shows a blob was reset, not read. Helpers call the game API directly to plant a
 * server save or fetch it, and the sent_save entry of the user data shows whether a send happened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IO.Swagger.Api;
using IO.Swagger.Model;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// J9 load on login, J10 send and local save, J11 visiting another park. Two systems register
    /// a blob: the park layout (reloaded when visiting) and the wallet (kept).
    /// </summary>
    public class SaveTests : GameTest
    {
        /// <summary>
        /// Values behind the two blobs; each reset callback sets -1, so -1 marks a reset rather
        /// than a read.
        /// </summary>
        int m_Park;
        int m_Wallet;

        void RegisterBlobs()
        {
            // The park uses ReloadSave and the wallet KeepsSave, so a visit swaps in the host's
            // park but keeps the player's wallet, giving (42, 6) in the visit test.
            SaveServerManager.Instance.Register("Test.Park", r => m_Park = r.ReadInt32(), w => w.Write(m_Park), () => m_Park = -1, SaveServerManager.SwitchReaction.ReloadSave);
            SaveServerManager.Instance.Register("Test.Wallet", r => m_Wallet = r.ReadInt32(), w => w.Write(m_Wallet), () => m_Wallet = -1, SaveServerManager.SwitchReaction.KeepsSave);
        }

        /// <summary>
        /// The same device starts the game again; i_NewDisk leaves the local save behind.
        /// </summary>
        void Restart(bool i_NewDisk, Action i_AtStart = null)
        {
            // A new scene drops the managers; the device id and, unless i_NewDisk, the data folder
            // stay as set by the constructor.
            Engine.NewScene();
            if (i_NewDisk)
                Application.persistentDataPath += "-new";
            // The blobs are registered before login is awaited, so the load reaches them.
            Login(() => { RegisterBlobs(); i_AtStart?.Invoke(); });
        }

        static string Token { get { return LoginManager.Instance.m_AccessToken; } }

        static LoadGameState ServerSave(string i_Token)
        {
            return Get<LoadGameState>((s, e) => ServerManager.Instance.GameAPI.GetSave(i_Token, s, e));
        }

        static void PutServerSave(string i_Token, long? i_Version, Dictionary<string, object> i_Data)
        {
            Do((s, e) => ServerManager.Instance.GameAPI.Save(i_Token, new SaveGameState { version = i_Version, gameData = i_Data }, s, e));
        }

        static string Blob(int i_Value)
        {
            // Written with the game's own blob writer, so the format and checksum match what
            // loading expects.
            return SaveServerManager.Instance.WriteSpecificData(w => w.Write(i_Value));
        }

        static int Read(object i_Blob)
        {
            int l_value = 0;
            // Fails the test if the blob does not read back.
            Assert.True(SaveServerManager.Instance.ReadSpecificData(r => l_value = r.ReadInt32(), (string)i_Blob));
            return l_value;
        }

        /// <summary>
        /// The stamp that each send writes into the player's save.
        /// </summary>
        static object Stamp()
        {
            object l_stamp;
            // Null before any send, as TryGetValue leaves the out value null when the key is
            // absent.
            SaveServerManager.Instance.GetUserData().TryGetValue("sent_save", out l_stamp);
            return l_stamp;
        }

        [Fact]
        public void Load_AfterLoginReadsTheServerSave()
        {
            Login(RegisterBlobs);
            // A new user: both blobs were reset.
            Assert.Equal((-1, -1), (m_Park, m_Wallet));
            PutServerSave(Token, null, new Dictionary<string, object> { { "Test_Park", Blob(5) }, { "Test_Wallet", Blob(9) } });

            // With a new folder, 5 and 9 can only come from the server save; the profile still
            // counts as new, with zero gold.
            Restart(true);

            Assert.Equal((5, 9), (m_Park, m_Wallet));
            Assert.True(ProfileManager.Instance.m_NewUser);
            Assert.Equal(0, ProfileManager.Instance.m_UserData.gold);
        }

        /// <summary>
        /// No version yields the game's file version (4 here), 0 is raised to 1, and 7 is kept.
        /// </summary>
        [Theory]
        [InlineData(null, 4)]
        [InlineData(0, 1)]
        [InlineData(7, 7)]
        public void Load_FileVersionBelowOneIsOneAndNoneIsTheGamesVersion(int? i_Version, int i_Expected)
        {
            Login();
            PutServerSave(Token, i_Version, new Dictionary<string, object>());

            // m_FileVersion is set in the start callback so it is in place before the save loads.
            Restart(true, () => SaveServerManager.Instance.m_FileVersion = 4);

            Assert.Equal(i_Expected, SaveServerManager.Instance.GetCurrentFileVersion());
        }

        /// <summary>
        /// Current blobs and ones written as key, device text and int both read 5; a flipped last
        /// byte, text that is not Base64, and a one-byte blob read as an int each leave -1.
        /// </summary>
        [Theory]
        [InlineData("current layout", 5)]
        [InlineData("older layout", 5)]
        [InlineData("wrong checksum", -1)]
        [InlineData("bad Base64", -1)]
        [InlineData("throwing reader", -1)]
        public void Load_ReadsEachBlobOrResetsIt(string i_Kind, int i_Expected)
        {
            Login();
            string l_blob;
            switch (i_Kind)
            {
                case "current layout":
                    l_blob = Blob(5);
                    break;
                case "older layout":
                    MemoryStream l_stream = new MemoryStream();
                    BinaryWriter l_writer = new BinaryWriter(l_stream);
                    l_writer.Write("Test_Park");
                    l_writer.Write("device");
                    l_writer.Write(5);
                    l_blob = Convert.ToBase64String(l_stream.ToArray());
                    break;
                case "wrong checksum":
                    byte[] l_bytes = Convert.FromBase64String(Blob(5));
                    // Flips the lowest bit of the last byte.
                    l_bytes[l_bytes.Length - 1] ^= 1;
                    l_blob = Convert.ToBase64String(l_bytes);
                    break;
                case "bad Base64":
                    l_blob = "not Base64!";
                    break;
                default:
                    // One byte where ReadInt32 needs four, so the reader is expected to throw.
                    l_blob = SaveServerManager.Instance.WriteSpecificData(w => w.Write((byte)5));
                    break;
            }
            PutServerSave(Token, 1, new Dictionary<string, object> { { "Test_Park", l_blob } });

            Restart(true);

            Assert.Equal(i_Expected, m_Park);
        }

        /// <summary>
        /// The local 2 beats the server's 1 only when the server save was sent from this device,
        /// carries an older sent_save stamp, and belongs to the same user; any one condition false
        /// gives 1.
        /// </summary>
        [Theory]
        [InlineData(true, true, true, 2)]
        [InlineData(false, true, true, 1)]
        [InlineData(true, false, true, 1)]
        [InlineData(true, true, false, 1)]
        public void Load_LocalCopyWinsOnlyWhenNewerThanTheServersFromThisDeviceAndUser(bool i_SentFromThisDevice, bool i_ServerOlder, bool i_SameUser, int i_Expected)
        {
            Login(RegisterBlobs);
            m_Park = 2;
            // Writes the local copy holding 2 before the server save is replaced.
            SaveServerManager.Instance.SaveAll();

            Dictionary<string, object> l_server = new Dictionary<string, object>
            {
                { "sent_save", ServerTime.UtcNow.AddHours(i_ServerOlder ? -1 : 1).Ticks.ToString() },
                { "last_device", i_SentFromThisDevice ? SystemInfo.deviceUniqueIdentifier : "another device" },
                { "Test_Park", Blob(1) },
            };
            string l_token = Token;
            if (!i_SameUser)
            {
                // Another user: a new guest token, and the debug endpoint is given that user's id
                // with this device's id before its save is planted.
                l_token = GuestToken();
                DebugUserInfoBody l_debug = new DebugUserInfoBody { userId = ServerSave(l_token).userId, deviceId = SystemInfo.deviceUniqueIdentifier };
                Do((s, e) => new ServerApi(BasePath).DebugUserInfo(l_debug, s, e));
            }
            PutServerSave(l_token, 1, l_server);

            Restart(false);

            Assert.Equal(i_Expected, m_Park);
        }

        [Fact]
        public void Send_OnFocusLossCarriesEveryBlobAndWritesTheLocalSave()
        {
            Login(RegisterBlobs);
            m_Park = 3;
            m_Wallet = 4;

            // Losing focus sends; the save is polled until the park key appears, then version 1,
            // both values, this device as last_device and the local file are checked.
            Engine.ApplicationFocus(false);

            LoadGameState l_save = null;
            Until(() => (l_save = ServerSave(Token)).gameData.ContainsKey("Test_Park"));
            Assert.Equal((1L, 3, 4), (l_save.version.Value, Read(l_save.gameData["Test_Park"]), Read(l_save.gameData["Test_Wallet"])));
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, l_save.gameData["last_device"]);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "SaveServerManager.sav")));
        }

        [Fact]
        public void Send_EveryFiveMinutesAndOnQuit_OnlyLoggedInAndLoadedSinceTheLastLogout()
        {
            // Logged in, the save not loaded yet: nothing is sent.
            BuildBoot();
            Until(() => LoginManager.Instance.m_IsLoggedIn);
            Engine.ApplicationFocus(false);
            Assert.Null(Stamp());
            Until(() => SaveServerManager.Instance.m_LoadGameState.userId != null);
            Assert.Empty(ServerSave(Token).gameData);

            Engine.ApplicationFocus(false);
            object l_stamp = Stamp();
            Assert.NotNull(l_stamp);
            // A send every 300 s: 299.9 s of frame time keeps the stamp, 0.2 s more (300.1 s)
            // writes a new one, and quitting sends again.
            Frames(1, 299.9f);
            Assert.Equal(l_stamp, Stamp());
            Frames(1, 0.2f);
            Assert.NotEqual(l_stamp, l_stamp = Stamp());
            Engine.ApplicationQuit();
            Assert.NotEqual(l_stamp, l_stamp = Stamp());

            // After logout, losing focus sends nothing.
            LoginManager.Instance.DisconnectLogin();
            Engine.ApplicationFocus(false);
            Assert.Equal(l_stamp, Stamp());

            // Logged in again, but the save does not load.
            ServerManager.Instance.Initialize();
            // The game API now calls under /missing, so the save never loads and the loading
            // window stops at step 2; sends stay off.
            ServerManager.Instance.GameAPI.m_ApiClient = new IO.Swagger.Client.ApiClient(BasePath + "/missing");
            Until(() => LoginManager.Instance.m_IsLoggedIn && ServerLoadingWindow.m_Step == 2);
            Engine.ApplicationFocus(false);
            Assert.Equal(l_stamp, Stamp());
        }

        [Fact]
        public void SpecificData_RoundTrips_SaveSpecificWritesOneBlob_UnregisterTakesTheDottedId()
        {
            Login(RegisterBlobs);
            string l_text = null;
            // A string holding a plus sign survives the round trip through blob text.
            Assert.True(SaveServerManager.Instance.ReadSpecificData(r => l_text = r.ReadString(), SaveServerManager.Instance.WriteSpecificData(w => w.Write("a+b"))));
            Assert.Equal("a+b", l_text);

            m_Park = 7;
            m_Wallet = 8;
            // Only the park blob is written; the wallet entry still holds the -1 from the reset at
            // login.
            SaveServerManager.Instance.SaveSpecific("Test.Park");
            Dictionary<string, object> l_save = SaveServerManager.Instance.GetUserData();
            Assert.Equal((7, -1), (Read(l_save["Test_Park"]), Read(l_save["Test_Wallet"])));

            // Unregister takes the dotted id; the same dictionary is read again after SaveAll,
            // with the wallet now 8 and the park left at 7.
            SaveServerManager.Instance.Unregister("Test.Park");
            m_Park = 9;
            SaveServerManager.Instance.SaveAll();
            Assert.Equal((7, 8), (Read(l_save["Test_Park"]), Read(l_save["Test_Wallet"])));
        }

        [Fact]
        public void Visit_ShowsTheHostsParkAndShows_ThenThePlayersOwnAgain()
        {
            UsersApi l_users = new UsersApi(BasePath);
            LevelApi l_levels = new LevelApi(BasePath);
            string l_host = GuestToken();
            // A level between 200000 and 299999 taken from the clock, used to find this host
            // through matchmaking.
            long l_parkLevel = 200000 + DateTime.UtcNow.Ticks % 100000;
            Do((s, e) => l_users.SetParkLevel(l_host, new SetParkLevelBody { parkLevel = l_parkLevel }, s, e));
            // The host has one custom show and the player saves two, which the show counts 1 and 2
            // below track.
            Get<InlineResponse2004>((s, e) => l_levels.SaveLevel(l_host, new SaveLevel { levelData = "host show" }, s, e));

            Login(RegisterBlobs);
            PutServerSave(l_host, 1, new Dictionary<string, object> { { "Test_Park", Blob(42) }, { "Test_Wallet", Blob(1000) } });
            for (int i = 0; i < 2; i++)
                Get<InlineResponse2004>((s, e) => l_levels.SaveLevel(Token, new SaveLevel { levelData = "own show" }, s, e));
            m_Park = 5;
            m_Wallet = 6;
            Gameflow.Instance.ChangeState(Gameflow.GameState.Park);
            // The player enters the park before visiting.
            Gameflow.Instance.EnterNextState();

            InlineResponse2003 l_match = Get<InlineResponse2003>((s, e) => ServerManager.Instance.GameAPI.GetMatchmaking(Token, l_parkLevel, s, e));
            ProfileManager.Instance.m_HostData = l_match;
            // Switching to the host's data reloads the park (42) and keeps the wallet (6).
            SaveServerManager.Instance.SwitchSave(l_match.gs.gameData);
            Assert.True(ProfileManager.Instance.VisitingPark);
            Assert.Equal((42, 6), (m_Park, m_Wallet));
            Until(() => CustomDolphinShowManager.Instance.GetCustomShowCount() == 1);

            // Leaving for the own park: nothing is sent until the park is entered.
            Gameflow.Instance.ChangeState(Gameflow.GameState.Park);
            object l_stamp = Stamp();
            Engine.ApplicationFocus(false);
            Assert.Equal(l_stamp, Stamp());

            // Restoring brings back 5 and 6 and the player's own two shows.
            SaveServerManager.Instance.RestorePersonalSave();
            Assert.False(ProfileManager.Instance.VisitingPark);
            Assert.Equal((5, 6), (m_Park, m_Wallet));
            Until(() => CustomDolphinShowManager.Instance.GetCustomShowCount() == 2);

            // Entering the park turns sends back on, so focus loss writes a new stamp.
            Gameflow.Instance.EnterNextState();
            Engine.ApplicationFocus(false);
            Assert.NotEqual(l_stamp, Stamp());
        }

        [Fact]
        public void Initialize_WhileVisiting_ReturnsToThePlayer()
        {
            Login(RegisterBlobs);
            m_Park = 5;
            // Host data naming the player's own user id, then a switch with empty data; the park
            // value stays 5.
            ProfileManager.Instance.m_HostData = new InlineResponse2003 { ui = new PublicUser { userId = SaveServerManager.Instance.m_LoadGameState.userId } };
            SaveServerManager.Instance.SwitchSave(new Dictionary<string, object>());
            Assert.Equal(5, m_Park);

            // Initializing while visiting is expected to end the visit.
            ServerManager.Instance.Initialize();

            Assert.False(ProfileManager.Instance.VisitingPark);
        }
    }
}
