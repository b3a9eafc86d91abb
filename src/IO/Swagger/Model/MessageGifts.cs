namespace IO.Swagger.Model {
  /// <summary>
  /// Gift amounts are nullable, so an omitted gift stays null instead of 0.
  /// </summary>
  public class MessageGifts {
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
