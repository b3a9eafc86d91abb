/*
 * Runs the HUD shown while visiting another player's park. Awake fills in the host's name, visitor
 * count, atmosphere percentage and park level, and swaps the default picture for the host's
 * Facebook name and picture when a Facebook id is present. Start reports the tutorial step, clears
 * the custom level, checks the music after one second, and enables the Custom Shows button only
 * when shows exist. Update keeps re-checking while the button is disabled. Leaving through Home or
 * the back button loads the park scene and flags the window so OnDestroy restores the player's own
 * save.
 */
using RenneVan;
using SBK_Window;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class VisitorHUDWindow : Window
{
    [Header("Visitor HUD Window")]
    public TextMeshProUGUI m_NamePlayer;
    public RawImage m_ImgPlayer;

    public TextMeshProUGUI m_VisitorPlayer;
    public Image m_ImgAtmospherePlayer;
    public TextMeshProUGUI m_AtmospherePlayer;
    public TextMeshProUGUI m_ParkLevelPlayer;

    public RectTransform m_HomeBtn;
    public TextMeshProUGUI m_CustomShowsLabel;
    public EventButton m_CustomShowsBtn; 

   

    protected override void Awake()
    {
        base.Awake();

        m_CustomShowsLabel.text = LocalizationManager.Instance.GetString( LocID.id_VisitorHUD_CustomShows );

        var datas = ProfileManager.Instance.m_HostData;

        m_VisitorPlayer.text = datas.gs.ud.visitorAmount.ToString();
        m_AtmospherePlayer.text = datas.gs.ud.atmosphere.ToString() + "%";
        m_ParkLevelPlayer.text = datas.ui.parkLevel.ToString();
        m_NamePlayer.text = datas.ui.name;

        m_ImgPlayer.texture = AssetManager.Instance.m_DefaultFacebookProfile;

        // Without a Facebook id the default picture and host-data name stay.
        if (!string.IsNullOrEmpty(datas.ui.facebookId))
        {
            FacebookManager.Instance.FetchUser(datas.ui.facebookId, FetchFacebookUserSuccessfull);
        }
    }

    protected override void Start()
    {
        base.Start();
        TutorialManager.Instance.ActionCompleted(TutorialAction.PlayCustom_EnterOtherPlayerPark);
        CustomDolphinShowManager.Instance.ClearCustomLevel(false);
        Invoke("CheckMusic", 1f);

        m_CustomShowsBtn.disabled = CustomDolphinShowManager.Instance.GetCustomShowCount() == 0;
    }

    protected override void Update()
    {
        base.Update();
        // Polls only while disabled; once enabled the button stays enabled.
        if (m_CustomShowsBtn.disabled) m_CustomShowsBtn.disabled = CustomDolphinShowManager.Instance.GetCustomShowCount() == 0;
    }

    /// <summary>
    /// Set only by OnClick_Home, so the personal save is restored only when the visit ends through
    /// Home or back.
    /// </summary>
    bool m_ClickHome;
    private void OnDestroy()
    {
        if (m_ClickHome)
            SaveServerManager.Instance.RestorePersonalSave();
    }

    public void CheckMusic()
    {
        // Avoids restarting the park music when it is already playing.
        if (!AudioManager.Instance.IsPlaying(AudioID_Global.mus_park))
        {
            AudioManager.Instance.Play(AudioID_Global.mus_park);
        }

        ProfileManager.Instance.m_CurrentMusic = AudioID_Global.mus_park;
    }

    public override bool OnBackButton()
    {
        // During the tutorial the back press is consumed by returning true without leaving the
        // park.
        if (TutorialManager.Instance.InTutorial() == false)
            OnClick_Home();

        return true;
    }

    void FetchFacebookUserSuccessfull(FacebookUser i_User)
    {
        // A null user leaves the values set in Awake.
        if (i_User != null)
        {
            m_NamePlayer.text = i_User.GetFullName(" ");
            i_User.AddPictureCallback(
                (Texture2D t) =>
                {
                    m_ImgPlayer.texture = t;
                }
            );
        }

    }

    public void OnClick_CustomShow()
    {
        // Prevents opening a second Custom Shows popup.
        if(WindowManager.Instance.GetWindow(WindowID.ID.CustomShowsPopup) == null)
        {
            TutorialManager.Instance.ActionCompleted(TutorialAction.PlayCustom_ClickCustomShows);
            WindowManager.Instance.AddWindow(WindowID.ID.CustomShowsPopup);
        }
    }

    public void OnClick_Home()
    {
        m_ClickHome = true;
        TutorialManager.Instance.ActionCompleted(TutorialAction.PlayCustom_ClickQuit);
        // Tells the loading window which window to remove and which scene and state to load next.
        LoadingWindow.m_RemoveWindow = WindowID.ID.VisitorHUDWindow;
        LoadingWindow.m_NextScene = SceneID.ID.Gameplay;
        LoadingWindow.m_NextState = Gameflow.GameState.Park;
        LoadingWindow.LoadWindow(LoadingWindow.LoadingType.TransitionGeneric);
        AudioManager.Instance.Stop(ProfileManager.Instance.m_CurrentMusic);
    }

    public void OnClick_Options()
    {
        WindowManager.Instance.AddWindow(WindowID.ID.OptionPopup);
    }
}
