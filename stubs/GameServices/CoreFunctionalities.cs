// Stand-in for the app store's review prompt: there is no store here, so the prompt is marked as
// shown and the player never rates.
using System;

/// <summary>
/// Device services of the game; here only the rating prompt.
/// </summary>
public class CoreFunctionalities : Singleton<CoreFunctionalities>
{
    /// <summary>
    /// Shows the prompt and answers i_Callback with whether the player rated. True: the prompt was
    /// shown.
    /// </summary>
    public bool RateThisApp(Action<bool> i_Callback)
    {
        ProfileManager.Instance.m_RateAppPopupShown = true;
        i_Callback(false);
        return true;
    }
}
