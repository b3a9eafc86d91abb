namespace SBK_Window
{
    /// <summary>
    /// Transition between two places of the game: once loaded it removes m_RemoveWindow, moves
    /// Gameflow to m_NextState and closes. The caller sets the static fields before LoadWindow.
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

            Singleton<WindowManager>.Instance.RemoveWindow(m_RemoveWindow);
            Singleton<Gameflow>.Instance.ChangeState(m_NextState);
            Close();
        }
    }
}
