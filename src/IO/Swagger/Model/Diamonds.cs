namespace IO.Swagger.Model {
  /// <summary>
  /// Wraps one nullable count under the JSON key "diamonds".
  /// </summary>
  public class Diamonds {
    /// <summary>
    /// Gets or Sets Diamonds
    /// </summary>

    public long? diamonds;
  }
}
