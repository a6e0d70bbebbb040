namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;

    /// <summary>
    /// How much of an item is to be visible on sceen.
    /// </summary>
    [Serializable]
	public enum WellboreItemView
    {
        /// <summary>
        /// How much of an item is drawn.
        /// </summary>
        HALF,
        QUARTER,
        FULL,
        NONE
    }
}
