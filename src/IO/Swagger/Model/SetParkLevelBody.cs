namespace IO.Swagger.Model {
  /// <summary>
  /// Request body for SetParkLevel; sends a single "parkLevel" key.
  /// </summary>
  public class SetParkLevelBody {
    /// <summary>
    /// Gets or Sets ParkLevel
    /// </summary>

    public long? parkLevel;
  }
}
