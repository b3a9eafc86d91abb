namespace IO.Swagger.Model {
  /// <summary>
  /// Wraps one nullable count under the JSON key "gold".
  /// </summary>
  public class Gold {
    /// <summary>
    /// Gets or Sets Gold
    /// </summary>

    public long? gold;
  }
}
