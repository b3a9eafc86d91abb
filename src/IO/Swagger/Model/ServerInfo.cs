namespace IO.Swagger.Model {
  /// <summary>
  /// Nullable, so a key the server omits reads as null: ServerManager then skips the version check
  /// or falls back to the device clock.
  /// </summary>
  public class ServerInfo {
    /// <summary>
    /// Server time in milliseconds since the Unix epoch
    /// </summary>

    public long? ts;

    /// <summary>
    /// Oldest client version the server accepts
    /// </summary>

    public long? minClientVersion;
  }
}
