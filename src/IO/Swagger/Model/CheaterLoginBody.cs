namespace IO.Swagger.Model {
  /// <summary>
  /// Request body for CheaterLogin; sends a single "password" key.
  /// </summary>
  public class CheaterLoginBody {
    /// <summary>
    /// Gets or Sets Password
    /// </summary>

    public string password;
  }
}
