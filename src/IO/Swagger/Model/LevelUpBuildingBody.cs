namespace IO.Swagger.Model {
  /// <summary>
  /// Sends one "buildingType" string; the field name is the JSON key.
  /// </summary>
  public class LevelUpBuildingBody {
    /// <summary>
    /// Gets or Sets BuildingType
    /// </summary>

    public string buildingType;
  }
}
