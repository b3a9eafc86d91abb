using Newtonsoft.Json;

namespace IO.Swagger.Model {
  /// <summary>
  /// Keys tol, d, g, atm and va are fixed by attributes; "g" here is gold, while in GuestPlayerInfo
  /// it is gender.
  /// </summary>
  public class LoadGameStateUd {
    /// <summary>
    /// Gets or Sets TicketOfficeLevel
    /// </summary>

    [JsonProperty("tol")]
    public long? ticketOfficeLevel;

    /// <summary>
    /// Gets or Sets Diamonds
    /// </summary>

    [JsonProperty("d")]
    public long? diamonds;

    /// <summary>
    /// Gets or Sets Gold
    /// </summary>

    [JsonProperty("g")]
    public long? gold;

    /// <summary>
    /// Gets or Sets Atmosphere
    /// </summary>

    [JsonProperty("atm")]
    public long? atmosphere;

    /// <summary>
    /// Gets or Sets VisitorAmount
    /// </summary>

    [JsonProperty("va")]
    public long? visitorAmount;
  }
}
