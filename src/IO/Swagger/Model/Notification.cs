using System;
using Newtonsoft.Json;

namespace IO.Swagger.Model {
  /// <summary>
  /// _id, u and t come from attributes; level_played and message have none, so renaming those
  /// fields changes the keys read.
  /// </summary>
  public class Notification {
    /// <summary>
    /// Gets or Sets NotificationId
    /// </summary>

    [JsonProperty("_id")]
    public string notificationId;

    /// <summary>
    /// Gets or Sets UserId
    /// </summary>

    [JsonProperty("u")]
    public string userId;

    /// <summary>
    /// Gets or Sets Type
    /// </summary>

    [JsonProperty("t")]
    public string type;

    /// <summary>
    /// Gets or Sets LevelPlayed
    /// </summary>

    public NotificationLevelPlayed level_played;

    /// <summary>
    /// Gets or Sets Message
    /// </summary>

    public NotificationMessage message;
  }
}
