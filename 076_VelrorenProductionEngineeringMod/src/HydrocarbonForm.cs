using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Allows us to down select the compounds that are required in a black oil unit set.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames")]
    public enum HydrocarbonForm
    {
		/// <summary>
		/// Hydrocarbon is 0 and is the default for an unset field.
		/// </summary>
		Hydrocarbon,
		NonHydrocarbon,
		Downhole,
		SurfaceGas,
		SurfaceLiquid
    }
}
