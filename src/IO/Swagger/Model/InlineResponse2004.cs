using Newtonsoft.Json;

namespace IO.Swagger.Model {
  /// <summary>
  /// The JSON key "_id" maps to levelId; renaming the field keeps the wire key.
  /// </summary>
  public class InlineResponse2004 {
    /// <summary>
    /// Gets or Sets LevelId
    /// </summary>

    [JsonProperty("_id")]
    public long? levelId;
  }
}
