namespace IO.Swagger.Model {
  /// <summary>
  /// Sends one "score" key; nullable, so it can be left unset.
  /// </summary>
  public class PostScoreBody {
    /// <summary>
    /// Gets or Sets Score
    /// </summary>

    public long? score;
  }
}
