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
        NONE,
        LEFT,
        Cross,
        View2D,
        View3D,

        // The views of the engineering item views (part 087).
        Simple,
        Extended,
        Schematic,
        ThreeDimensional,
        Injection
    }
}
