/// <summary>
/// The windows of the game; a window class of the same name is opened under its ID.
/// </summary>
public class WindowID
{
    public enum ID
    {
        None,
        AnimalLevelUpPopup,
        CustomResultPopup,
        CustomShowsPopup,
        LoadingWindow,
        NurtureWindow,
        OptionPopup,
        ResultPopup,
        ServerConnectionWindow,
        ServerErrorPopup,
        ServerLoadingWindow,
        StarResultWindow,
        VisitorHUDWindow,
    }
}

/// <summary>
/// The scenes of the game.
/// </summary>
public class SceneID
{
    public enum ID
    {
        Gameplay,
    }
}
