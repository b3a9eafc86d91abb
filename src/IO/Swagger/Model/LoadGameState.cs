using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IO.Swagger.Model {
  /// <summary>
  /// Keys uid, v and gd come from attributes; ud has none, so its field name is its key.
  /// </summary>
  public class LoadGameState {
    /// <summary>
    /// Gets or Sets UserId
    /// </summary>

    [JsonProperty("uid")]
    public string userId;

    /// <summary>
    /// Gets or Sets Version
    /// </summary>

    [JsonProperty("v")]
    public long? version;

    /// <summary>
    /// Gets or Sets GameData
    /// </summary>

    [JsonProperty("gd")]
    public Dictionary<string, Object> gameData;

    /// <summary>
    /// Gets or Sets Ud
    /// </summary>

    public LoadGameStateUd ud;
  }
}
