namespace IO.Swagger.Model {
  /// <summary>
  /// Same fields as Message, but gifts use NotificationMessageGifts.
  /// </summary>
  public class NotificationMessage {
    /// <summary>
    /// Gets or Sets Text
    /// </summary>

    public string text;

    /// <summary>
    /// Gets or Sets Title
    /// </summary>

    public string title;

    /// <summary>
    /// Gets or Sets Gifts
    /// </summary>

    public NotificationMessageGifts gifts;
  }
}
