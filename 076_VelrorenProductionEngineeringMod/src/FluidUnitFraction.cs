using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// Specifies if the quantities should be measured in Molar or Mass terms.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames")]
    public enum FluidUnitFraction
    {
		/// <summary>
		/// Mole is 0 and is the default for an unset field.
		/// </summary>
		Mole,
		Mass
    }
}
