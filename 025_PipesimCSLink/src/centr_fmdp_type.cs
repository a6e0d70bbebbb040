/*
 * Native fixed-layout record of centrifugal pump curve data, laid out sequentially with 8-byte
 * packing to match the engine's structure; Check rejects a marshalled instance whose version,
 * checksum or trailing end mark differ from the expected constants.
 */
using System.Runtime.InteropServices;
using System.IO;
using System.Reactive.Subjects;

namespace PipesimCSLink
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct centr_fmdp_type
    {
        private const int FMD_VERSION = 20221028;
        private const uint FMD_CHECKSUM = 1291103450u;

        public int version;
        public uint checksum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public char[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] calc_method;
        public double catalog_stages;
        public double max_rate_bpd;
        public double best_eff_rate_bpd;
        public double qs_bpd;
        public double qd_bpd;
        public double speed;
        public int no_head_coeff;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PsConstants.ipr_curve_dim)]
        public double[] head_coeff;
        public int no_hp_coeff;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PsConstants.ipr_curve_dim)]
        public double[] hp_coeff;
        /// <summary>
        /// Eight characters, the length of END_MARK, so a layout mismatch earlier in the structure
        /// shifts it and Check fails.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] end_mark;

        /// <summary>
        /// Call this after reading from native memory; a mismatch in any one of the three checks
        /// throws.
        /// </summary>
        public void Check()
        {
            if (version != FMD_VERSION ||
                checksum != FMD_CHECKSUM ||
                !PsUtilities.CompareCharArrays(PsConstants.END_MARK, end_mark))
                throw new InvalidDataException("An FMD type is the wrong version or size");
        }
    }
}
