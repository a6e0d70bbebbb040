namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// Enumeration of the possible layouts of the Main application Window.
  /// </summary>
  public enum WindowsLayout
  {
    /// <summary>
    /// Arranges the windows of the main application in a cascade pattern.
    /// </summary>
    Cascade = 0,
    /// <summary>
    /// Arranges the windows of the main application horizontally.
    /// </summary>
    Horizontally = 1,
    /// <summary>
    /// Arranges the windows of the main application vertically.
    /// </summary>
    Vertically = 2
  }
}
