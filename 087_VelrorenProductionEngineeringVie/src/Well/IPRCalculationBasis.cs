namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Basis of the IPR calculation
    /// </summary>
    public enum IPRCalculationBasis
    {
        /// <summary>
        /// Liquid is value 0, so an unset basis reads as Liquid.
        /// </summary>
        Liquid,
        Gas,
    }
}
