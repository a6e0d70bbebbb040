/*
 * Declares three integer enums that pick an acentric factor correlation, a binary interaction
 * coefficient correlation and a three-phase flash level. Unassigned members take the previous
 * value plus one. Members set equal to another member share its number, so comparing them or
 * casting them to int gives the same result.
 */
namespace Velroren.Production.PVTToolboxWrapper
{
    public enum pvtEnumAcfCorrelation
    {
        pvtACFCORRELATION_KESLERLEE = 0,
        pvtACFCORRELATION_EDMISTER,
        pvtACFCORRELATION_THOMASSEN,
        pvtACFCORRELATION_PEDERSEN,
        pvtACFCORRELATION_SCN,
        pvtACFCORRELATION_LEEKESLER,

        // Names that callers of other versions use (see PVT_Toolbox_Wrapper_Enums.cs).
        DEFAULT,
        REFPROP,
        GERG,
        BENDER,
        EZ_ACF,
        MULTIFLASH,
        /// <summary>
        /// Each alias equals the member it names, e.g. PVTEnum_AcfCorrelation_Edmister is 1, and
        /// ToString on that value may return either name.
        /// </summary>
        PVTEnum_AcfCorrelation_KeslerLee = pvtACFCORRELATION_KESLERLEE,
        PVTEnum_AcfCorrelation_Edmister = pvtACFCORRELATION_EDMISTER,
        PVTEnum_AcfCorrelation_Thomassen = pvtACFCORRELATION_THOMASSEN,
        PVTEnum_AcfCorrelation_Pedersen = pvtACFCORRELATION_PEDERSEN,
        PVTEnum_AcfCorrelation_SingleCarbonNumber = pvtACFCORRELATION_SCN,
        PVTEnum_AcfCorrelation_LeeKesler = pvtACFCORRELATION_LEEKESLER
    }

    public enum pvtEnumBICsCorrelation
    {
        pvtBICSCORRELATION_PVTi = 0,
        pvtBICSCORRELATION_MULTIFLASH_OILANDGAS1,
        pvtBICSCORRELATION_MULTIFLASH_OILANDGAS2,
        pvtBICSCORRELATION_MULTIFLASH_OILANDGAS3,
        pvtBICSCORRELATION_MULTIFLASH_OILANDGAS4,
        /// <summary>
        /// The explicit 11 leaves 5 to 10 without a name.
        /// </summary>
        pvtBICSCORRELATION_SYMMETRY_2021 = 11,

        // Names that callers of other versions use (see PVT_Toolbox_Wrapper_Enums.cs).
        Default,
        Multiflash,
        JhaduBrinkac,
        RefProp,
        IpsenA,
        IpsenB,
        PVTEnum_BICsCorrelation_PVTi = pvtBICSCORRELATION_PVTi,
        PVTEnum_BICsCorrelation_OilAndGas1 = pvtBICSCORRELATION_MULTIFLASH_OILANDGAS1,
        PVTEnum_BICsCorrelation_OilAndGas2 = pvtBICSCORRELATION_MULTIFLASH_OILANDGAS2,
        PVTEnum_BICsCorrelation_OilAndGas3 = pvtBICSCORRELATION_MULTIFLASH_OILANDGAS3,
        PVTEnum_BICsCorrelation_OilAndGas4 = pvtBICSCORRELATION_MULTIFLASH_OILANDGAS4,
        PVTEnum_BICsCorrelation_Symmetry2021 = pvtBICSCORRELATION_SYMMETRY_2021
    }

    public enum pvtEnum3PhaseFlashCalcLevel
    {
        /// <summary>
        /// Values run 0, 1, 2 in declaration order.
        /// </summary>
        pvtFLASHLEVEL_FULL = 0,
        pvtFLASHLEVEL_SIMPLIFIED,
        pvtFLASHLEVEL_INERT
    }


}
