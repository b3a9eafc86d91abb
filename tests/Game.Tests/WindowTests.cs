/*
 * Tests the star result window and the visitor HUD with fields wired as a scene would hold them.
 * ResultWindow sets the spectator count, three thresholds, the level's earlier stars, pending
 * animal XP and 100 starting coins, then activates the window, and the tests watch the frames that
 * follow. Outcomes depend on the game state chosen before it opens: normal level, custom minigame
 * or visiting another park. The HUD test creates a host player on the server, finds it through
 * matchmaking as a second player, then opens the HUD and goes back home.
 */
using System;
using System.Collections.Generic;
using IO.Swagger.Api;
using IO.Swagger.Model;
using RenneVan;
using SBK_Window;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// J15 the star result window and J16 the visitor HUD, built as a scene holds them.
    /// </summary>
    public class WindowTests : GameTest
    {
        /// <summary>
        /// Thresholds are 20, 50 and 80 spectators, paying 10, 20 and 30 coins. The current level
        /// is 2, so the third entry of m_LevelStars is the one i_StarsBefore fills.
        /// </summary>
        static StarResultWindow ResultWindow(int i_Spectators, int i_StarsBefore)
        {
            PropsManager.Instance.m_SpectatorHandler.CurrentSpectators = i_Spectators;
            PropsManager.Instance.m_LevelData = new LevelData { m_Results = new[] {
                new LevelData.ResultThreshold { m_Spectators = 20, m_CoinsAwarded = 10 },
                new LevelData.ResultThreshold { m_Spectators = 50, m_CoinsAwarded = 20 },
                new LevelData.ResultThreshold { m_Spectators = 80, m_CoinsAwarded = 30 } } };
            ProgressionManager.m_CurrentLevel = 2;
            ProgressionManager.Instance.m_LevelStars = new[] { 0, 0, i_StarsBefore };
            ProgressionManager.Instance.GetSeaAnimal(ProgressionManager.m_CurrentAnimalType).mCurrent_XP_Progression = 150;
            ScoreManager.Instance.AddCoins(100);

            GameObject l_object = new GameObject("StarResultWindow");
            // The object stays inactive while the component is added and wired, so the window's
            // Awake and OnEnable see every field at SetActive(true).
            l_object.SetActive(false);
            StarResultWindow l_window = l_object.AddComponent<StarResultWindow>();
            l_window.m_PerfectScore = Part<TextMeshProUGUI>("Perfect");
            l_window.m_PerfectScoreFx = Part<TextMeshProUGUI>("PerfectFx");
            l_window.m_AnimatorStar1 = Part<Animator>("Star1");
            l_window.m_AnimatorStar2 = Part<Animator>("Star2");
            l_window.m_AnimatorStar3 = Part<Animator>("Star3");
            l_window.m_AnimatorBonus100 = Part<Animator>("Bonus100");
            l_window.m_TriggerOn = "On";
            l_window.m_TriggerOnBonus = "On";
            l_window.m_StarCoins = new[] { new GameObject("Coin1"), new GameObject("Coin2"), new GameObject("Coin3") };
            l_window.m_StarLabels = new[] { Part<TextMeshProUGUI>("Label1"), Part<TextMeshProUGUI>("Label2"), Part<TextMeshProUGUI>("Label3") };
            l_window.m_GaugeTransform = Part<Transform>("Gauge");
            l_window.m_GaugeLabel = Part<TextMeshProUGUI>("GaugeLabel");
            l_window.m_PosStart = new GameObject("Start").transform;
            l_window.m_PosEnd = new GameObject("End").transform;
            // Gauge positions run from the origin to x = 400.
            l_window.m_PosEnd.localPosition = new Vector3(400f, 0f, 0f);
            l_window.m_CoinsDisplay = new GameObject("CoinsDisplay");
            l_window.m_CoinCount = Part<TextMeshProUGUI>("CoinCount");
            l_window.m_CoinFill = Part<Image>("CoinFill");
            l_window.m_CoinsAnim = Part<Animator>("CoinsAnim");
            l_window.m_IconAnimal = Part<Image>("IconAnimal");
            l_object.SetActive(true);
            return l_window;
        }

        /// <summary>
        /// A window counts as open while WindowManager returns it for its ID.
        /// </summary>
        static bool Opened(WindowID.ID i_ID)
        {
            return WindowManager.Instance.GetWindow(i_ID) != null;
        }

        [Fact]
        public void StarResult_FillsTheGaugeGivesEachStarOnceAndOpensTheLevelUp()
        {
            // With 90 spectators and no earlier stars, all three thresholds are passed.
            StarResultWindow l_window = ResultWindow(90, 0);
            Frames(40, 0.05f);

            Assert.Equal("90", l_window.m_GaugeLabel.text);
            // 360 is 0.9 of the 400 end position, matching 90 spectators.
            Assert.Equal(360f, l_window.m_GaugeTransform.localPosition.x, 3);
            // The bonus animator is set as well as all three stars.
            Assert.True(l_window.m_AnimatorStar1.GetBool("On") && l_window.m_AnimatorStar3.GetBool("On") && l_window.m_AnimatorBonus100.GetBool("On"));
            Assert.Equal(1, AchievementManager.Instance.m_Progress[AchievementManager.AchievementType.Show_Get3Star]);

            Frames(20, 0.05f);
            Assert.True(AudioManager.Instance.IsPlaying(AudioID_Global.ui_succeed_score));
            // 100 starting coins plus 10, 20 and 30 for three new stars gives 160.
            Assert.Equal(160, ScoreManager.Instance.GetCoins());
            Assert.True(Opened(WindowID.ID.StarResultWindow));
            Frames(50, 0.05f);
            ProgressionManager.SeaAnimal l_animal = ProgressionManager.Instance.GetSeaAnimal(ProgressionManager.m_CurrentAnimalType);
            // The 150 pending XP is moved onto the animal: it ends at level 2 with 50 XP and
            // nothing pending. The level-up popup replaces the result window.
            Assert.Equal((2, 50, 0), (l_animal.m_Level, l_animal.m_XP, l_animal.mCurrent_XP_Progression));
            Assert.True(Opened(WindowID.ID.AnimalLevelUpPopup));
            Assert.False(Opened(WindowID.ID.StarResultWindow));
            // The coins are still 160, so applying XP pays nothing more.
            Assert.Equal(160, ScoreManager.Instance.GetCoins());
        }

        [Fact]
        public void StarResult_AStarEarnedBeforePaysNoCoins()
        {
            // With 60 spectators, stars 1 and 2 are reached (60 ≥ 50) and star 3 is not (60 < 80).
            StarResultWindow l_window = ResultWindow(60, 2);
            Frames(60, 0.05f);

            Assert.True(l_window.m_AnimatorStar2.GetBool("On"));
            Assert.False(l_window.m_AnimatorStar3.GetBool("On") || l_window.m_StarCoins[1].activeSelf);
            // Two stars were already earned on this level, so neither star pays: coins stay at 100
            // and the difference is 0.
            Assert.Equal(100, ScoreManager.Instance.GetCoins());
            Assert.Equal(0, l_window.m_CoinDifference);
        }

        [Fact]
        public void StarResult_ThreeStarsFromLevelFiveAskForARatingOnce_ThenTheResultOpens()
        {
            ProfileManager.Instance.Level = 5;
            // At 1000 XP per level, the 150 pending XP cannot reach a level-up, so no level-up
            // popup comes between the stars and the result.
            ProgressionManager.Instance.GetSeaAnimal(ProgressionManager.m_CurrentAnimalType).m_XPPerLevel = 1000;
            ResultWindow(90, 0);
            Frames(110, 0.05f);

            // Three stars with a profile level of 5 show the rating request and mark it shown,
            // while the app is still recorded as not rated.
            Assert.True(ProfileManager.Instance.m_RateAppPopupShown);
            Assert.False(ProfileManager.Instance.m_RatedApp);
            Assert.True(Opened(WindowID.ID.ResultPopup));
            Assert.Equal(150, ProgressionManager.Instance.GetSeaAnimal(ProgressionManager.m_CurrentAnimalType).m_XP);
        }

        [Fact]
        public void StarResult_ACustomShowPaysTheStarCoinsAppliesNoXPAndOpensTheCustomResult()
        {
            // The state change is entered before the window is built, so the window knows at
            // activation that this is a custom show.
            Gameflow.Instance.ChangeState(Gameflow.GameState.TestCustomMinigame);
            Gameflow.Instance.EnterNextState();
            StarResultWindow l_window = ResultWindow(90, 0);
            // In a custom show the coin display and the star coin icons start hidden.
            Assert.False(l_window.m_CoinsDisplay.activeSelf || l_window.m_StarCoins[0].activeSelf);
            Frames(110, 0.05f);

            Assert.True(Opened(WindowID.ID.CustomResultPopup));
            Assert.Equal(160, ScoreManager.Instance.GetCoins());
            // Star coins are still paid (160 in total), but the 150 pending XP is left where it
            // was.
            Assert.Equal(150, ProgressionManager.Instance.GetSeaAnimal(ProgressionManager.m_CurrentAnimalType).mCurrent_XP_Progression);
        }

        [Fact]
        public void StarResult_WhileVisitingPaysAndShowsTheCustomShowRewards()
        {
            Login();
            // The host data carries the player's own loaded userId, and the empty save is switched
            // in before the window opens.
            ProfileManager.Instance.m_HostData = new InlineResponse2003 { ui = new PublicUser { userId = SaveServerManager.Instance.m_LoadGameState.userId } };
            SaveServerManager.Instance.SwitchSave(new Dictionary<string, object>());
            CustomDolphinShowManager.Instance.m_Rewards = new[] {
                new LevelData.ResultThreshold { m_Spectators = 10, m_CoinsAwarded = 1 },
                new LevelData.ResultThreshold { m_Spectators = 20, m_CoinsAwarded = 2 },
                new LevelData.ResultThreshold { m_Spectators = 30, m_CoinsAwarded = 3 } };
            StarResultWindow l_window = ResultWindow(90, 0);
            Frames(60, 0.05f);

            // Visiting uses the custom show rewards of 1, 2 and 3 coins: the third label reads "3"
            // and 100 + 1 + 2 + 3 = 106.
            Assert.Equal(("3", 106), (l_window.m_StarLabels[2].text, ScoreManager.Instance.GetCoins()));
        }

        [Fact]
        public void VisitorHUD_ShowsTheHostAndGoesHome()
        {
            UsersApi l_users = new UsersApi(BasePath);
            string l_host = GuestToken();
            // The park level lands between 300000 and 399999 and changes with the clock, so
            // matchmaking below can find this host by its level.
            long l_parkLevel = 300000 + DateTime.UtcNow.Ticks % 100000;
            Do((s, e) => l_users.SetParkLevel(l_host, new SetParkLevelBody { parkLevel = l_parkLevel }, s, e));
            Do((s, e) => l_users.SetPlayerInfo(l_host, new GuestPlayerInfo { name = "Host" }, s, e));
            Do((s, e) => l_users.LinkFacebookAccount(l_host, "fb-" + l_parkLevel, s, e));
            // The host saves one level, so the HUD has a custom show to offer.
            Get<InlineResponse2004>((s, e) => new LevelApi(BasePath).SaveLevel(l_host, new SaveLevel { levelData = "show" }, s, e));

            Login();
            Gameflow.Instance.ChangeState(Gameflow.GameState.Park);
            Gameflow.Instance.EnterNextState();
            // As a second, logged-in player in the park, matchmaking by that park level returns
            // the host. Its data becomes the host data and its game data the active save.
            InlineResponse2003 l_match = Get<InlineResponse2003>((s, e) => ServerManager.Instance.GameAPI.GetMatchmaking(LoginManager.Instance.m_AccessToken, l_parkLevel, s, e));
            ProfileManager.Instance.m_HostData = l_match;
            SaveServerManager.Instance.SwitchSave(l_match.gs.gameData);

            GameObject l_object = new GameObject("VisitorHUDWindow");
            l_object.SetActive(false);
            VisitorHUDWindow l_hud = l_object.AddComponent<VisitorHUDWindow>();
            l_hud.m_NamePlayer = Part<TextMeshProUGUI>("Name");
            l_hud.m_ImgPlayer = Part<RawImage>("Picture");
            l_hud.m_VisitorPlayer = Part<TextMeshProUGUI>("Visitors");
            l_hud.m_AtmospherePlayer = Part<TextMeshProUGUI>("Atmosphere");
            l_hud.m_ParkLevelPlayer = Part<TextMeshProUGUI>("ParkLevel");
            l_hud.m_CustomShowsLabel = Part<TextMeshProUGUI>("CustomShowsLabel");
            l_hud.m_CustomShowsBtn = Part<EventButton>("CustomShows");
            l_object.SetActive(true);
            Frames(1);

            // The HUD shows the host's name and park level, zero visitors and 0% atmosphere.
            Assert.Equal(("Host", l_parkLevel.ToString(), "0", "0%", "Custom shows"), (l_hud.m_NamePlayer.text, l_hud.m_ParkLevelPlayer.text, l_hud.m_VisitorPlayer.text, l_hud.m_AtmospherePlayer.text, l_hud.m_CustomShowsLabel.text));
            // The host has no Facebook picture loaded, so the default profile texture is used.
            Assert.Same(AssetManager.Instance.m_DefaultFacebookProfile, l_hud.m_ImgPlayer.texture);
            Assert.True(l_hud.m_CustomShowsBtn.disabled);
            // The button starts disabled, and the test waits until it is enabled.
            Until(() => !l_hud.m_CustomShowsBtn.disabled);

            l_hud.OnClick_CustomShow();
            Window l_popup = WindowManager.Instance.GetWindow(WindowID.ID.CustomShowsPopup);
            // A second click must not open another popup: the same window instance stays
            // registered.
            l_hud.OnClick_CustomShow();
            Assert.Same(l_popup, WindowManager.Instance.GetWindow(WindowID.ID.CustomShowsPopup));
            Frames(50);
            Assert.True(AudioManager.Instance.IsPlaying(AudioID_Global.mus_park));

            // OnBackButton returns true, reporting the back press as handled.
            Assert.True(l_hud.OnBackButton());
            Frames(3);
            Assert.False(Opened(WindowID.ID.VisitorHUDWindow));
            Assert.False(ProfileManager.Instance.VisitingPark);
            // Three frames later the player is home: not visiting, back in the Park state, with no
            // loading window open and the park music stopped.
            Assert.Equal(Gameflow.GameState.Park, Gameflow.Instance.CurrentState);
            Assert.False(Opened(WindowID.ID.LoadingWindow));
            Assert.False(AudioManager.Instance.IsPlaying(AudioID_Global.mus_park));
        }
    }
}
