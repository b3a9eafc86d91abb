using System;
using TMPro;
using UnityEngine;
using SBK_Window;

namespace DRAVATRO_Window
{
    /// <summary>
    /// Popup that tells the player about a server error, with a title and a text.
    /// </summary>
    public class ServerErrorPopup : Window
    {
        public TextMeshProUGUI m_Title;
        public TextMeshProUGUI m_Description;

        /// <summary>
        /// Opens the popup and hands it to i_OnLoaded once it has loaded.
        /// </summary>
        public static void LoadPopup(Action<ServerErrorPopup> i_OnLoaded)
        {
            Singleton<WindowManager>.Instance.AddWindow(WindowID.ID.ServerErrorPopup, (Window i_Window) => i_OnLoaded((ServerErrorPopup)i_Window));
        }

        protected override void Awake()
        {
            base.Awake();
            m_Title = AddLabel("Title");
            m_Description = AddLabel("Description");
        }

        public void SetInfoPopup(string i_Title, string i_Description)
        {
            m_Title.text = i_Title;
            m_Description.text = i_Description;
        }

        TextMeshProUGUI AddLabel(string i_Name)
        {
            GameObject l_label = new GameObject(i_Name);
            l_label.transform.SetParent(transform);
            return l_label.AddComponent<TextMeshProUGUI>();
        }
    }
}
