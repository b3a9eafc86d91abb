using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IO.Swagger.Model {
  /// <summary>
  /// Body of GameApi.Save; keys v and gd are those that LoadGameState reads back.
  /// </summary>
  public class SaveGameState {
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
  }
}
