namespace Velroren.Production.Gis.StatusBar
{
    /// <summary>
    /// Information shown in the statusbar which is not structural.
    /// </summary>
    public interface IStatusBarInfo
    {
        /// <summary>
        /// The current maps unit.
        /// </summary>
        string MapUnit { get; set; }

        /// <summary>
        /// The current maps crs.
        /// </summary>
        string Crs { get; set; }

        /// <summary>
        /// The current command name.
        /// </summary>
        string Command { get; }

        /// <summary>
        /// The current selection.
        /// </summary>
        string Selection { get; set; }

        /// <summary>
        /// The current coordinates.
        /// </summary>
        string Coordinates { get; set; }

        /// <summary>
        /// The current message text.
        /// </summary>
        string Message { get; set; }
    }
}
