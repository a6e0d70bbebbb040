namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;

    /// <summary>
    /// Represents zoom control.
    /// </summary>
    [Serializable]
	internal enum ZoomControl
    {
        /// <summary>
        /// Top zoom control.
        /// </summary>
        Top,

        /// <summary>
        /// Bottom zoom control.
        /// </summary>
        Bottom
    }
}
