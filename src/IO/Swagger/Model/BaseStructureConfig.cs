namespace IO.Swagger.Model {
  /// <summary>
  /// Nullable, so a key the server omits reads as null, not 0.
  /// </summary>
  public class BaseStructureConfig {
    /// <summary>
    /// Gets or Sets Cost
    /// </summary>

    public long? cost;

    /// <summary>
    /// Gets or Sets BuildTime
    /// </summary>

    public long? buildTime;
  }
}
