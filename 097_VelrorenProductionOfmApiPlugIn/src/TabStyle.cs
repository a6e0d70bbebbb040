namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// The Style of the tabs in the main application.
  /// </summary>
  public enum TabStyle
  {
    /// <summary>
    /// None is the zero value, so a default or uninitialised TabStyle is None, not Standard.
    /// </summary>
    None = 0,
    /// <summary>
    /// The standard style - Tabs will be displayed as tabs along the main application.
    /// </summary>
    Standard = 1,
    /// <summary>
    /// This style - When multiple views are displayed, a panel will be added to the grid area
    /// in the main application, below the toolbar.
    /// </summary>
    MdiGroup = 2
  }
}
