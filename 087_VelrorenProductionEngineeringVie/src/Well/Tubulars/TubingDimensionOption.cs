namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    /// <summary>
    /// Tubing dimension option
    /// </summary>
    public enum TubingDimensionOption
    {
        /// <summary>
        /// OuterDiameter is value 0, so an unset option reads as OuterDiameter.
        /// </summary>
        OuterDiameter,
        WallThickness,
    }
}
