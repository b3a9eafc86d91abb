using SBK_Window;

/// <summary>
/// Shown while the game connects: Init opens it, and it closes after the last step (logged in,
/// then the save loaded).
/// </summary>
public class ServerLoadingWindow : Window
{
    const int STEP_COUNT = 2;

    public static int m_Step = 0;

    public static void Init()
    {
        m_Step = 0;
        Singleton<WindowManager>.Instance.AddWindow(WindowID.ID.ServerLoadingWindow);
    }

    public static void NextStep()
    {
        m_Step++;

        if (m_Step >= STEP_COUNT)
            Singleton<WindowManager>.Instance.RemoveWindow(WindowID.ID.ServerLoadingWindow);
    }
}
