namespace IO.Swagger.Model {
  /// <summary>
  /// Body of UsersApi.FacebookLogin; field names are the JSON keys sent.
  /// </summary>
  public class FacebookLoginInfo {
    /// <summary>
    /// Gets or Sets FacebookAccessToken
    /// </summary>

    public string facebookAccessToken;

    /// <summary>
    /// Gets or Sets ClientVersion
    /// </summary>

    public long? clientVersion;
  }
}
