namespace IO.Swagger.Model {
  /// <summary>
  /// Result of GuestLogin and FacebookLogin: access token plus game config.
  /// </summary>
  public class InlineResponse200 {
    /// <summary>
    /// Gets or Sets GameConfig
    /// </summary>

    public GameConfig gameConfig;

    /// <summary>
    /// Gets or Sets AccessToken
    /// </summary>

    public AccessToken accessToken;
  }
}
