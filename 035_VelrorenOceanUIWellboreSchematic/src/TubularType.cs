namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;

    /// <summary>
    /// Various Tubular types
    /// </summary>
    [Serializable]
	public enum TubularType
    {
        /// <summary>
        /// Kinds of tubular strings and pipe.
        /// </summary>
        None,
        Root,
        DrillPipe,
        CoiledTubing,
        ShortDualTubing,
        Tubing,
        Casing,
        OpenHole,
        InnerString,
        BOP
    }
}
