namespace IO.Swagger.Model {
  /// <summary>
  /// Title, text and gifts; the JSON keys are the field names.
  /// </summary>
  public class Message {
    /// <summary>
    /// Gets or Sets Title
    /// </summary>

    public string title;

    /// <summary>
    /// Gets or Sets Text
    /// </summary>

    public string text;

    /// <summary>
    /// Gets or Sets Gifts
    /// </summary>

    public MessageGifts gifts;
  }
}
