using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

// The engine's objects are global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Each test starts from a fresh scene, a new device and an empty save folder, against one
    /// server stand-in on a free loopback port. ServerManager's fixed http paths reach it through
    /// the proxy setting.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        public const string ADMIN_PASSWORD = "secret";
        public const long MIN_CLIENT_VERSION = 3;

        static readonly Lazy<string> s_Server = new Lazy<string>(() =>
        {
            WebApplication l_app = GameServerStandIn.GameServer.Build(new[] { "--port", "0", "--minClientVersion", MIN_CLIENT_VERSION.ToString(), "--adminPassword", ADMIN_PASSWORD });
            l_app.StartAsync().Wait();
            string l_url = l_app.Urls.First();
            HttpClient.DefaultProxy = new WebProxy(l_url);
            return l_url;
        });

        public static string BasePath { get { return s_Server.Value + "/mydolphinshow"; } }

        protected GameTest()
        {
            _ = s_Server.Value;
            Engine.NewScene();
            ServerManager.m_Initialized = false;
            SystemInfo.deviceUniqueIdentifier = Guid.NewGuid().ToString("N");
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        }

        public virtual void Dispose()
        {
            Engine.NewScene();
        }

        /// <summary>
        /// Runs frames of i_DeltaTime until i_Done holds; fails after 10 s of real time.
        /// </summary>
        public static void Until(Func<bool> i_Done, float i_DeltaTime = 0.02f)
        {
            DateTime l_end = DateTime.UtcNow.AddSeconds(10);
            while (!i_Done())
            {
                Assert.True(DateTime.UtcNow < l_end, "timed out");
                Engine.Frame(i_DeltaTime);
                Thread.Sleep(1);
            }
        }

        public static void Frames(int i_Count, float i_DeltaTime = 0.02f)
        {
            for (int i = 0; i < i_Count; i++)
                Engine.Frame(i_DeltaTime);
        }

        public static T Part<T>(string i_Name) where T : Component
        {
            return new GameObject(i_Name).AddComponent<T>();
        }

        /// <summary>
        /// The token of a guest login from that device, a new one by default.
        /// </summary>
        public static string GuestToken(string i_DeviceId = null)
        {
            GuestLoginInfo l_info = new GuestLoginInfo { deviceId = i_DeviceId ?? Guid.NewGuid().ToString(), clientVersion = MIN_CLIENT_VERSION };
            return Get<InlineResponse200>((s, e) => new UsersApi(BasePath).GuestLogin(l_info, s, e)).accessToken.token;
        }

        /// <summary>
        /// Calls an API method and waits for its success callback's value.
        /// </summary>
        public static T Get<T>(Action<Action<T>, Action<ServerResponse>> i_Call)
        {
            bool l_done = false;
            T l_result = default(T);
            ServerResponse l_error = null;
            i_Call(r => { l_result = r; l_done = true; }, e => { l_error = e; l_done = true; });
            Until(() => l_done);
            Assert.True(l_error == null, "HTTP " + l_error?.m_StatusCode + " " + l_error?.m_TextContent);
            return l_result;
        }

        public static void Do(Action<Action, Action<ServerResponse>> i_Call)
        {
            Get<bool>((s, e) => i_Call(() => s(true), e));
        }

        /// <summary>
        /// Calls an API method and waits for its error callback's response.
        /// </summary>
        public static ServerResponse Fail(Action<Action<ServerResponse>> i_Call)
        {
            ServerResponse l_error = null;
            i_Call(e => l_error = e);
            Until(() => l_error != null);
            return l_error;
        }

        /// <summary>
        /// A finished WWW as the engine would give it.
        /// </summary>
        public static WWW FinishedWWW(string i_Text, string i_Error, Dictionary<string, string> i_Headers)
        {
            WWW l_www = (WWW)RuntimeHelpers.GetUninitializedObject(typeof(WWW));
            typeof(WWW).GetProperty("text").SetValue(l_www, i_Text);
            typeof(WWW).GetProperty("error").SetValue(l_www, i_Error);
            typeof(WWW).GetProperty("responseHeaders").SetValue(l_www, i_Headers);
            return l_www;
        }

        /// <summary>
        /// The boot objects of the scene, as the host builds them.
        /// </summary>
        public static void BuildBoot(long i_AppVersion = MIN_CLIENT_VERSION)
        {
            GameObject l_boot = new GameObject("Boot");
            l_boot.AddComponent<ApplicationManager>().m_AppVersion = i_AppVersion;
            l_boot.AddComponent<ServerManager>().m_ActiveServer = ServerManager.SERVER_LIST.EDGE;
            l_boot.AddComponent<LoginManager>();
            l_boot.AddComponent<SaveServerManager>();
        }

        /// <summary>
        /// Boots and waits until the player is logged in and the save is loaded; i_AtStart runs
        /// before, as the game's systems do at start.
        /// </summary>
        public static void Login(Action i_AtStart = null)
        {
            BuildBoot();
            i_AtStart?.Invoke();
            Until(() => LoginManager.Instance.m_IsLoggedIn && SaveServerManager.Instance.m_LoadGameState.userId != null);
        }
    }
}
