namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Options available when importing reservoir fluid correlations
    /// </summary>
    public enum PVTFluidImportOptions
    {
        /// <summary>
        /// Overwrite existing reservoir fluids with the same name
        /// </summary>
        Overwrite,
        /// <summary>
        /// Don't import reservoir fluids with the same name
        /// </summary>
        DontImport
    }
}
