namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Skin component types used with Skin Computation tool.
    /// </summary>
    public enum SkinComponentType
    {
        /// <summary>
        /// Primary Damage zone
        /// </summary>
        DamagedZone,
        /// <summary>
        /// Secondary Damage zone
        /// </summary>
        CompactedZone,
        /// <summary>
        /// Skin due to reservoir layer above or below it, separated by a region of very low
        /// permeability (approximating an impermeable separation)
        /// </summary>
        PartialPenetration,
        /// <summary>
        /// Skin component computed for a gravel packed well completion
        /// </summary>
        GravelPack,
        /// <summary>
        /// Skin component computed for a perforated well completion
        /// <para>N.B. This only depends on perforation geometry.</para>
        /// </summary>
        Perforation,
        /// <summary>
        /// Skin component computed for a frac packed well completion
        /// </summary>
        FracPack,
    }
}
