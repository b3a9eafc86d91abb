namespace IO.Swagger.Model {
  /// <summary>
  /// Body of ServerApi.DebugUserInfo; with no JsonProperty attributes, each field name is its JSON
  /// key.
  /// </summary>
  public class DebugUserInfoBody {
    /// <summary>
    /// Gets or Sets UserId
    /// </summary>

    public string userId;

    /// <summary>
    /// Gets or Sets DeviceId
    /// </summary>

    public string deviceId;

    /// <summary>
    /// Gets or Sets FacebookId
    /// </summary>

    public string facebookId;

    /// <summary>
    /// Gets or Sets AppVersion
    /// </summary>

    public string appVersion;

    /// <summary>
    /// Gets or Sets DeviceType
    /// </summary>

    public string deviceType;
  }
}
