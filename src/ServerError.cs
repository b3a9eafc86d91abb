/// <summary>
/// Causes that ServerErrorHandler tells the player about.
/// </summary>
public enum ServerError
{
    None,
    Generic,
    Matchmaking,
    Challenge,
    TokenExpired,
    SaveGame,
    Facebook,
    ServerDisconnected,
    MultipleDevices,
    MultipleAcounts,
    UpdateApp,
}

/// <summary>
/// What ServerErrorHandler does with an error: show a popup, or close the windows and log out.
/// </summary>
public enum ServerErrorEffect
{
    ErrorPopup,
    QuitGame,
}
