namespace IO.Swagger.Model {
  /// <summary>
  /// Body of UsersApi.GuestLogin; field names are the JSON keys sent.
  /// </summary>
  public class GuestLoginInfo {
    /// <summary>
    /// Gets or Sets DeviceId
    /// </summary>

    public string deviceId;

    /// <summary>
    /// Gets or Sets ClientVersion
    /// </summary>

    public long? clientVersion;
  }
}
