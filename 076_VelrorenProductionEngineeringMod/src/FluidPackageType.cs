using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Has no DataContract; members are numbered 0 to 7 in this order. BLACKOIL is the black-oil
    /// package and None no package, as the fluid views compare with them.
    /// </summary>
    public enum FluidPackageType
    {
        SYMMETRY,
        E300,
        DBR_2PHASE,
        REFPROP,
        GERG,
        MULTIFLASH,
        BLACKOIL,
        None,
        // Named by callers of another version; no value of this model sets them.
        Compositional,
        LiveFluid,
        MFL,
        MixOfComponentLibrarys,
        NON_IDEAL_GAS_PR,
        PTSI,
        PVTToolbox,
        SaltAnalysis,
    };
}
