namespace IO.Swagger.Model {
  /// <summary>
  /// The field name is the wire name, so the JSON key is "token".
  /// </summary>
  public class AccessToken {
    /// <summary>
    /// Gets or Sets Token
    /// </summary>

    public string token;
  }
}
