using Newtonsoft.Json;

namespace IO.Swagger.Model {
  /// <summary>
  /// Same shape as InlineResponse2004: numeric "_id" read into levelId.
  /// </summary>
  public class InlineResponse2005 {
    /// <summary>
    /// Gets or Sets LevelId
    /// </summary>

    [JsonProperty("_id")]
    public long? levelId;
  }
}
