namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
  public enum UserEquipmentEntryPointType
  {
    /// <summary>
    /// Values 4 to 6 follow the flow correlation entry points 1 to 3, so entry point kinds do not
    /// overlap.
    /// </summary>
    Surface = 4,
    ArtificialLift = 5,
    Downhole = 6,
    // Named by callers of another version; no value of this model sets them.
    Equipment,
    NodalAnalysis,
  }
}
