using System.Collections;

namespace SBK_Window
{
    /// <summary>
    /// Transition between two places of the game: it starts Gameflow's change to m_NextState and
    /// removes m_RemoveWindow; once the next place has loaded, Gameflow enters it and the window
    /// closes. The caller sets the static fields before LoadWindow.
    /// </summary>
    public class LoadingWindow : Window
    {
        public enum LoadingType
        {
            TransitionGeneric,
        }

        public static WindowID.ID m_RemoveWindow = WindowID.ID.None;
        public static SceneID.ID m_NextScene;
        public static Gameflow.GameState m_NextState;
        public static LoadingType m_LoadingType;

        public static void LoadWindow(LoadingType i_Type)
        {
            m_LoadingType = i_Type;
            Singleton<WindowManager>.Instance.AddWindow(WindowID.ID.LoadingWindow);
        }

        protected override void Start()
        {
            base.Start();
            StartCoroutine(Load());
        }

        IEnumerator Load()
        {
            Singleton<Gameflow>.Instance.ChangeState(m_NextState);
            Singleton<WindowManager>.Instance.RemoveWindow(m_RemoveWindow);

            // The next place loads.
            yield return null;

            Singleton<Gameflow>.Instance.EnterNextState();
            Close();
        }
    }
}
