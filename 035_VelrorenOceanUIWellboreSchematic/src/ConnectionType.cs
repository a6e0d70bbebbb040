namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;

    /// <summary>
    /// Connection Type of T  Item
    /// </summary>
    [Serializable]
	public enum ConnectionType
    {
        /// <summary>
        /// Not Specified Connection Type
        /// </summary>
        None,
        
        /// <summary>
        /// Line Connection Type
        /// </summary>
        Line,

        /// <summary>
        /// Shape Connection Type
        /// </summary>
        Shape,

        Regular = Shape,

        Flush = Line
    }
}
