using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Has no DataContract; members are numbered 0 to 5 in this order.
    /// </summary>
    public enum FluidPackageType
    {
        SYMMETRY,
        E300,
        DBR_2PHASE,
        REFPROP,
        GERG,
        MULTIFLASH
    };
}
