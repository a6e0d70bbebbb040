namespace Velroren.Production.PVTToolboxWrapper
{
    public enum pvtEnumAcfCorrelation
    {
        /// <summary>
        /// Members count up from 0 in declared order, so reordering or inserting renumbers every
        /// later member.
        /// </summary>
        pvtACFCORRELATION_KESLERLEE = 0,
        pvtACFCORRELATION_EDMISTER,
        pvtACFCORRELATION_THOMASSEN,
        pvtACFCORRELATION_PEDERSEN,
        pvtACFCORRELATION_SCN,
        pvtACFCORRELATION_LEEKESLER
    }

    public enum pvtEnumBICsCorrelation
    {
        pvtBICSCORRELATION_PVTi = 0,
        pvtBICSCORRELATION_MULTIFLASH_OILANDGAS1,
        pvtBICSCORRELATION_MULTIFLASH_OILANDGAS2,
        pvtBICSCORRELATION_MULTIFLASH_OILANDGAS3,
        pvtBICSCORRELATION_MULTIFLASH_OILANDGAS4,
        /// <summary>
        /// Explicit value 11 leaves 5 to 10 unassigned, so casting an integer in that range to this
        /// type yields a value with no named member.
        /// </summary>
        pvtBICSCORRELATION_SYMMETRY_2021 = 11
    }

    public enum pvtEnum3PhaseFlashCalcLevel
    {
        pvtFLASHLEVEL_FULL = 0,
        pvtFLASHLEVEL_SIMPLIFIED,
        pvtFLASHLEVEL_INERT
    }


}
