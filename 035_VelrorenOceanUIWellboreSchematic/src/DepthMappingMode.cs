/*
 * Lists the serializable depth mapping modes: Schematic, MD, TVD, FixedHeight and User.
 */
namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;

    [Serializable]
	public enum DepthMappingMode
    {
        Schematic,
        MD,
        TVD,
        FixedHeight,
        User
    }
}
