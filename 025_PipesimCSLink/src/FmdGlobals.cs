/*
 * Holds constants the managed side shares with the native FMD structures: a structure version and
 * checksum, upper limits on coefficient array counts, and a name length.
 */
namespace PipesimCSLink
{
    public class FmdGlobals
    {
        public const int fmd_structures_version = 20221028;
        public const uint fmd_structures_checksum = 1291103450;
        public const int MAX_NB_HEAD_COEF = 30;
        public const int MAX_NB_HP_COEF = 30;
        public const int MAX_NB_PDH_COEF = 5;
        public const int MAX_NB_PDK_COEF = 7;
        public const int MAX_NB_PDALPHA0_COEF = 7;
        public const int MAX_NB_PDALPHA1_COEF = 6;
        public const int FMDC_NAME_LENGTH = 128;
    }
}
