using Newtonsoft.Json;

namespace IO.Swagger.Model {
  /// <summary>
  /// Sent as "g" and "n"; renaming the fields keeps these wire keys.
  /// </summary>
  public class GuestPlayerInfo {
    /// <summary>
    /// Gets or Sets Gender
    /// </summary>

    [JsonProperty("g")]
    public string gender;

    /// <summary>
    /// Gets or Sets Name
    /// </summary>

    [JsonProperty("n")]
    public string name;
  }
}
