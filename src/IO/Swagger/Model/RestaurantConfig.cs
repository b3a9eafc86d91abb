using System.Collections.Generic;

namespace IO.Swagger.Model {
  /// <summary>
  /// Upgrade lists hold nullable doubles, so a JSON null entry stays in place and later indexes
  /// keep their positions.
  /// </summary>
  public class RestaurantConfig {
    /// <summary>
    /// Gets or Sets Cost
    /// </summary>

    public long? cost;

    /// <summary>
    /// Gets or Sets BuildTime
    /// </summary>

    public long? buildTime;

    /// <summary>
    /// Gets or Sets UpgradeCost
    /// </summary>

    public List<double?> upgradeCost;

    /// <summary>
    /// Gets or Sets UpgradeTime
    /// </summary>

    public List<double?> upgradeTime;

    /// <summary>
    /// Gets or Sets HarvestTime
    /// </summary>

    public long? harvestTime;

    /// <summary>
    /// Gets or Sets HarvestQty
    /// </summary>

    public long? harvestQty;
  }
}
