using System.Linq;

namespace IO.Swagger.Model {
  /// <summary>
  /// Shape returned by GetPublicUser and GetRandomFacebookUsers and used in the leaderboard. No
  /// JsonProperty attributes, so each field name is its JSON key.
  /// </summary>
  public class PublicUser {
    /// <summary>
    /// User unique id
    /// </summary>

    public string userId;

    /// <summary>
    /// User Facebook id
    /// </summary>

    public string facebookId;

    /// <summary>
    /// Plain key "gender", unlike GuestPlayerInfo, which sends it as "g".
    /// </summary>
    public string gender;

    /// <summary>
    /// User name, Facebook name or default from playfab
    /// </summary>

    public string name;

    /// <summary>
    /// Exposed for the local user, park level
    /// </summary>

    public long? parkLevel;

    /// <summary>
    /// Exposed for the local user, user score
    /// </summary>

    public long? score;

    /// <summary>
    /// Exposed for the local user, level played count
    /// </summary>

    public long? levelsPlayed;

    /// <summary>
    /// Exposed for the local user, score self played levels
    /// </summary>

    public long? totalScore;

    /// <summary>
    /// Exposed for the local user, level played by visitors count
    /// </summary>

    public long? levelsPlayedByVisitors;

    /// <summary>
    /// Exposed for the local user, score for the levels played by visitors.
    /// </summary>

    public long? totalScoreVisitors;
  }
}
