using System;
using UnityEngine;

namespace SBK_Window
{
    /// <summary>
    /// Base of the game's windows. WindowManager keeps each open window under its ID; a window
    /// that the scene made takes the ID of its class name.
    /// </summary>
    public class Window : MonoBehaviour
    {
        public WindowID.ID m_ID = WindowID.ID.None;

        /// <summary>
        /// Set by WindowManager.AddWindow; handed the window on its next Update, once it has
        /// loaded.
        /// </summary>
        public Action<Window> m_OnLoaded = null;

        protected virtual void Awake()
        {
            if (m_ID == WindowID.ID.None)
                Enum.TryParse(GetType().Name, out m_ID);

            Singleton<WindowManager>.Instance.Register(this);
        }

        protected virtual void Start()
        {
        }

        protected virtual void Update()
        {
            if (m_OnLoaded != null)
            {
                Action<Window> l_onLoaded = m_OnLoaded;
                m_OnLoaded = null;
                l_onLoaded(this);
            }
        }

        /// <summary>
        /// True when the back button was used here; by default it closes the window.
        /// </summary>
        public virtual bool OnBackButton()
        {
            Close();
            return true;
        }

        public void Close()
        {
            Singleton<WindowManager>.Instance.RemoveWindow(m_ID);
        }
    }
}
