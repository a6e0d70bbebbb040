namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Reservoir shape option
    /// </summary>
    public enum ReservoirShapeOption
    {
        /// <summary>
        /// DrainageRadius is value 0, so it is the option when none is set.
        /// </summary>
        DrainageRadius,
        ShapeFactor,
    }
}
