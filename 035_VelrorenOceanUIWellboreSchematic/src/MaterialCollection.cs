namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Represented a set of material child objects in a well/wellbore.
    /// </summary>
    public class MaterialCollection : WellboreItemCollection<Material>
    {
        /// <summary>
        /// Both collections of a layer share the same owning string.
        /// </summary>
        internal MaterialCollection(TubularString str)
            : base(str)
        {
        }
    }
}
