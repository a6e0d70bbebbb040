namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
  /// <summary>
  /// The type of plugin
  /// </summary>
  public enum PluginType
  {
    /// <summary>
    /// Plugin kinds, numbered from 1 with explicit stable values.
    /// </summary>
    FlowCorrelation = 1,
    UserEquipment = 2,
    UserProfile = 3,
    KernelExecutable = 4,
    Builtin = 5,
    // Named by callers of another version; no value of this model sets them.
    EquipmentExtension,
    SettingsModule = 7,
    // The kinds the desktop's (063) plugin list names; no value of this model sets them.
    Tool,
    Service,
    Widget,
  }
}
