using System.Collections.Generic;

namespace IO.Swagger.Model {
  /// <summary>
  /// The local player's own stats sit beside the leaderboard list. Every count is nullable, so an
  /// omitted key stays null rather than 0.
  /// </summary>
  public class InlineResponse2002 {
    /// <summary>
    /// Score for the local player
    /// </summary>

    public long? score;

    /// <summary>
    /// Local player levels played by visitors
    /// </summary>

    public long? levelsPlayedByVisitors;

    /// <summary>
    /// Gets or Sets Leaderboard
    /// </summary>

    public List<PublicUser> leaderboard;

    /// <summary>
    /// Local player levels played
    /// </summary>

    public long? levelsPlayed;

    /// <summary>
    /// Rank of the local player
    /// </summary>

    public long? rank;

    /// <summary>
    /// Local player score for levels played by visitors
    /// </summary>

    public long? totalScoreVisitors;

    /// <summary>
    /// Local player score for self played levels
    /// </summary>

    public long? totalScore;
  }
}
