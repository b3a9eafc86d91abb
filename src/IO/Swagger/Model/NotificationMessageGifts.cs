namespace IO.Swagger.Model {
  /// <summary>
  /// Same keys as MessageGifts: gold, diamond and food, each nullable.
  /// </summary>
  public class NotificationMessageGifts {
    /// <summary>
    /// Gets or Sets Gold
    /// </summary>

    public long? gold;

    /// <summary>
    /// Gets or Sets Diamond
    /// </summary>

    public long? diamond;

    /// <summary>
    /// Gets or Sets Food
    /// </summary>

    public long? food;
  }
}
