using System;
using System.Collections.Generic;

namespace IO.Swagger.Model {
  /// <summary>
  /// Balancing values arrive as JSON.NET tokens or primitives such as long, double or string, so
  /// cast before use.
  /// </summary>
  public class GameConfig {
    /// <summary>
    /// Gets or Sets Version
    /// </summary>

    public long? version;

    /// <summary>
    /// Gets or Sets MinClientVersion
    /// </summary>

    public long? minClientVersion;

    /// <summary>
    /// Gets or Sets Balancing
    /// </summary>

    public Dictionary<string, Object> balancing;
  }
}
