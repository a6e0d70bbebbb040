namespace Velroren.Production.Ofm.Common.Interfaces
{
    /// <summary>
    /// Represents the kinds of events raised on a dashboard item.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Explicit values keep each kind's integer fixed if members are reordered.
        /// </summary>
        Rename = 0,
        Copy = 1,
        Delete = 2,
        Maximize = 3,
        SaveImage = 4,
        Print = 5,
        FullScreen = Maximize, // the dashboard's name
        AutoSave = 6
    }
}
