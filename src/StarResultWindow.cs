/*
 * Plays the end-of-minigame result screen: a gauge slides over m_TimeForTotal seconds toward a
 * point set by the spectator count out of 100, and a star is awarded each time the counted value
 * passes one of three spectator thresholds. Awake hides stars already earned on this level, or
 * every star when testing a custom show, and computes the gauge end point. Start picks the
 * thresholds, from the visited park's custom show rewards or from the level data, and labels each
 * star with its coin reward. Update moves the gauge and counts the coin label up, and a coroutine
 * adds each new star's coins after a short delay. When the gauge finishes, GoToResultPopup runs
 * after m_TimeWaitEnd, may first offer an app rating, then closes and opens the next popup.
 */
using RenneVan;
using SBK_Window;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StarResultWindow : Window 
{
    /// <summary>
    /// Lowest profile level at which the rating prompt can appear.
    /// </summary>
    private const int MIN_LEVEL_RATE_APP = 5;

    [Header("Star Result Window")]
    public TextMeshProUGUI m_PerfectScore;
    public TextMeshProUGUI m_PerfectScoreFx;

    [Header("Stars")]
	public Animator	m_AnimatorStar1;
    public Animator	m_AnimatorStar2;
	public Animator	m_AnimatorStar3;
    [AnimatorParameter("m_AnimatorStar1")]
    public string m_TriggerOn;

    [Header("Bonus 100")]
    public Animator m_AnimatorBonus100;
    [AnimatorParameter("m_AnimatorBonus100")]
    public string m_TriggerOnBonus;

    [Header("Time")]
	public  float m_TimeForTotal = 2f;
	public  float m_TimeWaitEnd = 3f;

    [Header("Coins")]
	public  GameObject[]	m_StarCoins;
	public  TextMeshProUGUI[] m_StarLabels;

    [Header("Gauge")]
	public  Transform		m_GaugeTransform;
	public  TextMeshProUGUI m_GaugeLabel;

    [Header("TEMP pos")]
    public  Transform       m_PosStart;
    public  Transform       m_PosEnd;

    [Header("Coins")]
    public GameObject m_CoinsDisplay;
    public TextMeshProUGUI m_CoinCount;
    public Image m_CoinFill;
    public Animator m_CoinsAnim;

    [Header("Icon Animal")]
    public Image m_IconAnimal;

    /// <summary>
    /// Cleared for stars already earned on this level, so replaying still animates those stars but
    /// pays no coins for them.
    /// </summary>
    private bool[] m_StarCoinAvailable = new bool[3] { true, true, true };
    /// <summary>
    /// Stars triggered during this run; Update checks it so each star fires at most once.
    /// </summary>
    private bool[] m_StarCoinGiven = new bool[3];
    /// <summary>
    /// Set in Start and indexed by star 0 to 2; Update reads all three entries.
    /// </summary>
    private LevelData.ResultThreshold[] results;
    private float		m_CurrentTime;
    private Vector3		m_StartPosition;
    private Vector3		m_EndPosition;
    private bool		m_Moving;
    /// <summary>
    /// Starts as the coin balance taken in Start, then grows by each star coin reward outside test
    /// shows.
    /// </summary>
    public static float m_TotalBonusCoinsAwarded;

    /// <summary>
    /// Coins added but not yet shown in m_CoinCount; Update shrinks it toward zero.
    /// </summary>
    public float m_CoinDifference;

    /// <summary>
    /// Set when star 0 pays coins; nothing here resets it.
    /// </summary>
    public static bool m_Unlock = false;

    /// <summary>
    /// True only when testing a custom minigame.
    /// </summary>
    private bool m_CustomShow;

    protected override void Awake()
    {
        base.Awake();

        if (Gameflow.Instance.CurrentState == Gameflow.GameState.TestCustomMinigame)
            m_CustomShow = true;

        m_PerfectScore.text = LocalizationManager.Instance.GetString( LocID.id_MinigameResult_Perfect );
        m_PerfectScoreFx.text = LocalizationManager.Instance.GetString( LocID.id_MinigameResult_Perfect );

        if (!m_CustomShow && Gameflow.Instance.CurrentState != Gameflow.GameState.PlayCustomMinigame)
        {
            int currentStars = 0;

            if (Gameflow.Instance.CurrentState != Gameflow.GameState.PlayCustomMinigame)
                currentStars = ProgressionManager.Instance.GetStarsForLevel(ProgressionManager.m_CurrentLevel);

            // Assumes the stored star count is at most the length of m_StarCoins and m_StarLabels.
            for (int i = 0; i < currentStars; i++)
            {
                m_StarCoinAvailable[i] = false;
                m_StarCoins[i].gameObject.SetActive(false);
                m_StarLabels[i].gameObject.SetActive(false);
            }
        }

        m_StartPosition = m_PosStart.localPosition;
        m_EndPosition = m_StartPosition;
        // Example: start x 0, end x 400 and 50 spectators give an end point of 0 + 400 × 50/100 =
        // 200.
        m_EndPosition.x = m_StartPosition.x + ((m_PosEnd.localPosition.x - m_StartPosition.x) * ( ((float)PropsManager.Instance.m_SpectatorHandler.CurrentSpectators) / (float)100 ));

        m_IconAnimal.sprite = ProgressionManager.Instance.GetSeaAnimal(ProgressionManager.m_CurrentAnimalType).Data.m_IconResultAnimal.Load<Sprite>();

        m_CoinsDisplay.SetActive(!m_CustomShow);


        // A test show pays no star coins, so every star coin and label is hidden.
        if(m_CustomShow)
        {
            for (int i = 0; i < m_StarCoins.Length; i++)
            {
                m_StarCoins[i].SetActive(false);
                m_StarLabels[i].gameObject.SetActive(false);
            }
        }
    }
    
    protected override void Start()
    {
        base.Start();

        m_CoinCount.text = ScoreManager.Instance.GetCoins().ToString();
        // Baseline balance before any star coins are added.
        if (!m_CustomShow)
            m_TotalBonusCoinsAwarded = ScoreManager.Instance.GetCoins();

        m_GaugeTransform.localPosition = m_StartPosition;
        m_GaugeLabel.text = "0";
        m_Moving = true;
        if (PropsManager.Instance.m_SpectatorHandler.CurrentSpectators > 0)
        {
            // Feeds the handler the gauge's starting value of 0 before Update feeds it rising
            // values.
            PropsManager.Instance.m_SpectatorHandler.FeedSpectatorIncrease(0);
        }

        // check star thresholds for this minigame
        if (ProfileManager.Instance.VisitingPark)
            results = CustomDolphinShowManager.Instance.m_Rewards;
        else
            results = PropsManager.Instance.m_LevelData.m_Results;

        // Assumes results has at least as many entries as there are labels.
        for (int i = 0; i < m_StarLabels.Length; i++)
            m_StarLabels[i].text = results[i].m_CoinsAwarded.ToString();

        AudioManager.Instance.Play(AudioID_Global.sw_cr_increase);
    }

    protected override void Update()
    {
        base.Update();

        if (m_CoinDifference > 0)
        {
            // Each frame removes 0.1 plus 1% of the remainder scaled by deltaTime × 1000; at 60
            // fps, 100 pending drops by about 0.1 + 16.7 to roughly 83.2.
            m_CoinDifference -= 0.1f + (m_CoinDifference / 100) * Time.deltaTime * 1000;
            if (m_CoinDifference < 0)
                m_CoinDifference = 0;

            // Shows the real balance minus what is still pending, truncated to whole coins.
            m_CoinCount.text = (ScoreManager.Instance.GetCoins() - (int)m_CoinDifference).ToString();
        }

        if (m_Moving == true)
        {
            m_CurrentTime += Time.deltaTime;

            float percentage = m_CurrentTime / m_TimeForTotal;
            if (percentage >= 1f)
            {
                percentage = 1f;
                m_Moving = false;

                Invoke("GoToResultPopup", m_TimeWaitEnd);

                // Compares the raw spectator count as well, so reaching star 0 on this final frame
                // still plays the success sound even though GiveStar runs further down.
                if(m_StarCoinGiven[0] || PropsManager.Instance.m_SpectatorHandler.CurrentSpectators >= results[0].m_Spectators)
                    AudioManager.Instance.Play(AudioID_Global.ui_succeed_score);
                else
                    AudioManager.Instance.Play(AudioID_Global.ui_fail_score);
            }

            m_GaugeTransform.localPosition = Vector3.Lerp(m_StartPosition, m_EndPosition, percentage);
            // Example: 80 spectators at 50% of the time gives 40.
            int currentGaugeValue = Mathf.RoundToInt(PropsManager.Instance.m_SpectatorHandler.CurrentSpectators * percentage);
            PropsManager.Instance.m_SpectatorHandler.FeedSpectatorIncrease(currentGaugeValue);
            m_GaugeLabel.text = currentGaugeValue.ToString();

            // Each threshold is checked on its own, so one long frame can award several stars
            // together.
            if (m_StarCoinGiven[0] == false && currentGaugeValue >= results[0].m_Spectators )
            {
                GiveStar(0);
            }
            if (m_StarCoinGiven[1] == false && currentGaugeValue >= results[1].m_Spectators)
            {
                GiveStar(1);
            }
            if (m_StarCoinGiven[2] == false && currentGaugeValue >= results[2].m_Spectators)
            {
                GiveStar(2);

                // The bonus animation and the three-star achievement fire only with the third
                // star.
                m_AnimatorBonus100.SetTrigger(m_TriggerOnBonus);

                AchievementManager.Instance.SetAchievement(AchievementManager.AchievementType.Show_Get3Star, 1 );
            }

            
        }
    }

    private void GiveStar(int star)
    {
        AudioManager.Instance.Play(AudioID_Global.sw_star);

        switch(star)
        {
            case 0:
                m_AnimatorStar1.SetTrigger(m_TriggerOn);
                break;
            case 1:
                m_AnimatorStar2.SetTrigger(m_TriggerOn);
                break;
            case 2:
                m_AnimatorStar3.SetTrigger(m_TriggerOn);
                break;
        }

        // Pays coins only for a star not earned before; otherwise the star still animates but the
        // coin animation is hidden.
        if ( m_StarCoinGiven[star] == false && m_StarCoinAvailable[star] == true )
        {
            if (star == 0) m_Unlock = true;

            StartCoroutine(Update_Coin(star));
            m_CoinsAnim.gameObject.SetActive(true);
        }
        else
        {
            m_CoinsAnim.gameObject.SetActive(false);
        }

        m_StarCoinGiven[star] = true;
    }

    void GoToResultPopup()
    {
        // RateThisApp is called only when every earlier condition holds; if it returns true this
        // call ends, and RateCallback re-enters this method later.
        if (ProfileManager.Instance.m_RatedApp == false &&
        ProfileManager.Instance.m_RateAppPopupShown == false &&
        Gameflow.Instance.CurrentState != Gameflow.GameState.PlayCustomMinigame &&
        m_StarCoinGiven[2] == true &&
        ProfileManager.Instance.Level >= MIN_LEVEL_RATE_APP &&
        CoreFunctionalities.Instance.RateThisApp(RateCallback))
            return;

        Close();

        if (m_CustomShow == true)
            WindowManager.Instance.AddWindow(WindowID.ID.CustomResultPopup);
        else
        {
            ProgressionManager.SeaAnimal animal = ProgressionManager.Instance.GetSeaAnimal(ProgressionManager.m_CurrentAnimalType);
            int currentLevel = animal.m_Level;
            // Applies the XP gathered during the show and clears it; a changed level selects the
            // level-up popup instead of the normal result.
            animal.GainExp(animal.mCurrent_XP_Progression);
            animal.mCurrent_XP_Progression = 0;
            if (currentLevel != animal.m_Level)
            {
                WindowManager.Instance.AddWindow(WindowID.ID.AnimalLevelUpPopup);
            }
            else
            {
                WindowManager.Instance.AddWindow(WindowID.ID.ResultPopup);
            }
        }
    }

    
    public delegate void RatedAppCallback();

    void RateCallback(bool response)
    {
        // Moves on to the next popup first and records the rating only when response is true.
        GoToResultPopup();

        if (response)
        {
            ProfileManager.Instance.m_RatedApp = true;
        }
    }

    public IEnumerator Update_Coin(int star)
	{
		// Waits 0.75 seconds so the coins arrive after the star animation begins.
		yield return new WaitForSeconds (0.75f);
        ScoreManager.Instance.AddCoins(results[star].m_CoinsAwarded);
        if (m_CustomShow == false)
        {
            m_TotalBonusCoinsAwarded += results[star].m_CoinsAwarded;
        }
        

        // The pending amount is measured against the label's current text; example: label 120 and
        // new balance 170 give 50, which Update counts down. Unparsable text counts as 0.
        float count = 0;
        float.TryParse(m_CoinCount.text, out count);
        m_CoinDifference = ScoreManager.Instance.GetCoins() - count;
	}
}
