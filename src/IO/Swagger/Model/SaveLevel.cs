using Newtonsoft.Json;

namespace IO.Swagger.Model {
  /// <summary>
  /// Body of LevelApi.SaveLevel and UpdateLevel; keys ld and v are those that LoadLevel reads back.
  /// </summary>
  public class SaveLevel {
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
  }
}
