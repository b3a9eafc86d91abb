namespace IO.Swagger.Model {
  /// <summary>
  /// Pairs a PublicUser under "ui" with a LoadGameState under "gs".
  /// </summary>
  public class InlineResponse2003 {
    /// <summary>
    /// Gets or Sets Ui
    /// </summary>

    public PublicUser ui;

    /// <summary>
    /// Gets or Sets Gs
    /// </summary>

    public LoadGameState gs;
  }
}
