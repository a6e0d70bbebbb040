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
        BOP,
        All,
        NotDefined = None,
        Unknown = None,
        DualString = ShortDualTubing,

        // The string kinds that the engineering views (part 087) give their strings.
        FluidString,
        CasingString,
        EquipmentString,
        TubingString,
        ShortTubingString,
        LongTubingString,
        LongTubing,
        CasingInner,
        CasingOuter
    }
}
