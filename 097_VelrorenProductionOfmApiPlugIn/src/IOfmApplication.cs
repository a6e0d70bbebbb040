namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// Plug-Ins can use this interface to access to the Main app.
  /// </summary>
  public interface IOfmApplication
  {
    /// <summary>
    /// Exposed to the plug-in platform to access standard services of the Main application user interface.
    /// </summary>
    IUiDriver UiDriver { get; }
    /// <summary>
    /// BaseAbstractFunction finds this interface by reflection on the platform and reads only
    /// UiDriver.
    /// </summary>
    Workspace CurrentWorkspace { get; }
  }
}
