namespace IO.Swagger.Model {
  /// <summary>
  /// levelId is a string here, unlike the numeric _id in LoadLevel.
  /// </summary>
  public class NotificationLevelPlayed {
    /// <summary>
    /// Gets or Sets Score
    /// </summary>

    public long? score;

    /// <summary>
    /// Gets or Sets LevelId
    /// </summary>

    public string levelId;

    /// <summary>
    /// Gets or Sets Player
    /// </summary>

    public PublicUser player;
  }
}
