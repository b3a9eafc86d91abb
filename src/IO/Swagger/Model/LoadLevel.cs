using System;
using Newtonsoft.Json;

namespace IO.Swagger.Model {
  /// <summary>
  /// Keys _id, uid, ld, v and pc come from attributes. levelData is a string field, so the server
  /// must send it as a JSON string.
  /// </summary>
  public class LoadLevel {
    /// <summary>
    /// Gets or Sets LevelId
    /// </summary>

    [JsonProperty("_id")]
    public long? levelId;

    /// <summary>
    /// Gets or Sets UserId
    /// </summary>

    [JsonProperty("uid")]
    public string userId;

    /// <summary>
    /// Gets or Sets LevelData
    /// </summary>

    [JsonProperty("ld")]
    public string levelData;

    /// <summary>
    /// Gets or Sets Version
    /// </summary>

    [JsonProperty("v")]
    public long? version;

    /// <summary>
    /// Gets or Sets PlayCount
    /// </summary>

    [JsonProperty("pc")]
    public long? playCount;
  }
}
