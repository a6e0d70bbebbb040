/*
 * Lists the serializable tubular item kinds; Unknown shares Accessory's value, so the two compare
 * equal.
 */
namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;

    /// <summary>
    /// Tubular item types
    /// </summary>
    [Serializable]
	public enum TubularItemType
    {
        Accessory,
        Tubing,
        Packer,
        TubingHanger,
        Anchor,
        Unknown = Accessory
    }
}
