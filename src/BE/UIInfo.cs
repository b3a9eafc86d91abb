/*
 * Drives a structure's overlay panel by showing or hiding its info, progression, collect and
 * accessibility groups and a move fill icon. Each group has a shown flag, and ShowParent keeps the
 * parent active only while a flag is set or the move icon is partly filled. Info and collect
 * exclude each other. Info appears as a bubble while any other group is shown, and inline
 * otherwise. The collect button forwards to the structure set by OwnerStructure.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BE
{
    public class UIInfo : MonoBehaviour
    {
        public enum Groups
        {
            Info,
            Progression,
            Collect,
            Accessibility
        }

        public GameObject m_Parent;

        // INFO OR BUBBLE
        [Header("Info")]
        public GameObject m_GroupInfo;       
        public TextMeshProUGUI m_NameLabel;
        public TextMeshProUGUI m_LevelLabel;

        [Header("Info Bubble")]
        public GameObject m_GroupInfoBubble;        
        public TextMeshProUGUI m_NameLabel_Bubble;
        public TextMeshProUGUI m_LevelLabel_Bubble;

        [Header("Progression")]
        public GameObject m_GroupProgress;
        public Image m_ProgressFill;

        [Header("Progression Time")]
        public GameObject m_GroupProgressTime;
        public TextMeshProUGUI m_TimeLeftLabel;

        [Header("Collect")]
        public GameObject m_GroupCollect;
        public Image m_CollectIcon;

        [Header("Move")]
        public Image m_MoveIcon;
        public Image m_MoveBG;
        public Animator m_MoveAnim;

        [Header("Accessibility")]
        public GameObject m_GroupAccessibility;

        /// <summary>
        /// Set through OwnerStructure; OnButtonCollect needs it before the button is pressed.
        /// </summary>
        BaseStructure m_Structure;

        /// <summary>
        /// All flags start true; Awake clears every flag except accessibility, so the parent stays
        /// active after Awake.
        /// </summary>
        private bool m_GroupInfo_Shown = true;
        private bool m_GroupProgression_Shown = true;
        private bool m_GroupCollect_Shown = true;
        private bool m_GroupAccessibility_Shown = true;
        private void Awake()
        {
            ShowProgression(false);
            ShowCollect(false, null);
            HideInfo();
            m_MoveIcon.fillAmount = 0.0f;
            m_MoveBG.fillAmount = 0.0f;
            ShowParent();
        }

        public bool GroupCollect_Shown { get => m_GroupCollect_Shown; }
        public bool GroupProgression_Shown { get => m_GroupProgression_Shown; }
        public bool GroupInfo_Shown { get => m_GroupInfo_Shown; }
        public bool GroupAccessibility_Shown { get => m_GroupAccessibility_Shown; }

        public void ShowParent()
        {
            if (m_Parent != null)
            {
                // The parent is active only while a group is flagged as shown or the move icon is
                // partly filled.
                if (m_GroupInfo_Shown || m_GroupProgression_Shown || m_GroupCollect_Shown || m_GroupAccessibility_Shown || m_MoveIcon.fillAmount!=0)
                    m_Parent.SetActive(true);
                else
                    m_Parent.SetActive(false);
            }         
        }
        public void OnButtonCollect()
        {    
            m_Structure.Collect(false);
        }

        public void OwnerStructure(BaseStructure _Structure)
        {
            m_Structure = _Structure;
        }

        public void ShowProgression(bool i_Show)
        {
            try
            {
                m_GroupProgression_Shown = i_Show;
                m_GroupProgress.SetActive(i_Show);
                m_GroupProgressTime.SetActive(i_Show);
                ShowParent();
            }
            catch { }           
        }
        public void ShowCollect(bool i_Show, Sprite i_Icon)
        {
            m_GroupCollect_Shown = i_Show;
            m_GroupCollect.SetActive(i_Show);
            m_CollectIcon.sprite = i_Icon;
            // Info takes priority: showing collect while info is up hides collect again, clearing
            // its flag and icon, then re-shows info so it can move between bubble and inline form.
            if (i_Show && m_GroupInfo_Shown)
            {
                ShowCollect(false, null);
                HideInfo();
                ShowInfo(true);
            }
            ShowParent();
        }

        public void ShowAccessibility(bool i_Show)
        {
            m_GroupAccessibility_Shown = i_Show;
            m_GroupAccessibility.SetActive(i_Show);
            ShowParent();
        }

        public void HideInfo()
        {
            m_GroupInfo_Shown = false;
            if (m_GroupInfo != null)
                m_GroupInfo.SetActive(false);          
            if (m_GroupInfoBubble != null)
                m_GroupInfoBubble.SetActive(false);
            ShowParent();

        }

        /// <summary>
        /// Both the inline and bubble labels are kept in step, so either form shows current text.
        /// </summary>
        public void SetName(string i_Name)
        {           
            m_NameLabel.text = i_Name;  
            m_NameLabel_Bubble.text = i_Name;
        }

        public void SetLevel(string i_Level)
        {
            EnableLevel(true);
            m_LevelLabel.text = i_Level; 
            m_LevelLabel_Bubble.text = i_Level;
        }

        public void EnableLevel(bool i_Active)
        {
            m_LevelLabel.gameObject.SetActive(i_Active);
            m_LevelLabel_Bubble.gameObject.SetActive(i_Active);
        }

        public void ShowInfo(bool i_Show)
        {
            if (i_Show)
            {
                // Collect is hidden first, so the bubble choice then depends only on the
                // progression and accessibility flags.
                if (m_GroupCollect_Shown)
                    ShowCollect(false, null);
                m_GroupInfo_Shown = true;
                GetInfoObj().SetActive(true);
            }
            else
                HideInfo();
            ShowParent();
        }

        public void UpdateTime(string i_Time, float i_Progress)
        {
            try
            {
                m_TimeLeftLabel.text = i_Time;
                m_ProgressFill.fillAmount = i_Progress;
            }
            catch
            {
            }

          
        }

        GameObject GetInfoObj()
        {
            if (BubbleShown())
                return m_GroupInfoBubble;
            else
                return m_GroupInfo;
        }

        /// <summary>
        /// True when any of accessibility, collect or progression is flagged shown.
        /// </summary>
        bool BubbleShown()
        {
            bool res = false;
            if (m_GroupAccessibility_Shown)
                res = true;
            if (m_GroupCollect_Shown)
                res = true;
            if (m_GroupProgression_Shown)
                res = true;
            return res;
        }
    }
}
