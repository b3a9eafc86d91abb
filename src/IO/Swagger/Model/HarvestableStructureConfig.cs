namespace IO.Swagger.Model {
  /// <summary>
  /// Harvest values are double while cost and buildTime are long, so fractional harvest values
  /// survive.
  /// </summary>
  public class HarvestableStructureConfig {
    /// <summary>
    /// Gets or Sets Cost
    /// </summary>

    public long? cost;

    /// <summary>
    /// Gets or Sets BuildTime
    /// </summary>

    public long? buildTime;

    /// <summary>
    /// Gets or Sets HarvestTime
    /// </summary>

    public double? harvestTime;

    /// <summary>
    /// Gets or Sets HarvestQty
    /// </summary>

    public double? harvestQty;
  }
}
