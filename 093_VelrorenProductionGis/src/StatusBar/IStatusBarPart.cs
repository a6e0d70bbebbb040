namespace Velroren.Production.Gis.StatusBar
{
    using Data;
    using ToolBar;
    /// <summary>
    /// Base interface of statusbar parts. A statusbar part is responsible for showing something in the statusbar which
    /// is not structural.
    /// </summary>
    public interface IStatusBarPart : IMapParts, IStatusBar, IStatusBarInfo
    {

        /// <summary>
        /// Update the status bar.
        /// </summary>
        void Update();

        /// <summary>
        /// Refreshes status text from the given control, toolbar, selection or map state.
        /// </summary>
        void UpdateControlInfo(Control control);
        void UpdateToolbarInfo(object sender, object e);
        void UpdateSelectionInfo(string name);
        void UpdateMapInfo(object e);
        /// <summary>
        /// Refreshes the unit shown in the status bar.
        /// </summary>
        void setUnits();
    }
}
