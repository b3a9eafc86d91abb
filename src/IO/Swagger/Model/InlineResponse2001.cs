namespace IO.Swagger.Model {
  /// <summary>
  /// Nullable double, so a missing newLevel stays null instead of 0.
  /// </summary>
  public class InlineResponse2001 {
    /// <summary>
    /// Gets or Sets NewLevel
    /// </summary>

    public double? newLevel;
  }
}
