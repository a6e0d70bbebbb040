/*
 * Holds one pipe segment's results in a class laid out for native interop. The constructor has the
 * native library initialize the fields, then hands the returned code to
 * PsUtilities.ThrowIfRcodeNonZero.
 */
using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    /// <summary>
    /// Sequential layout with 8-byte packing means the field order and types here set the native
    /// memory layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class pipe_results_type
    {
        public int version;
        public uint checksum;
        public double c1in, c2in, c1out, c2out, segmtl, adeg;
        public double pin, tin, hin, pout, tout, hout;
        public double vm, dpdl;
        public int ifloreg;

        /// <summary>
        /// Marshaled inline as a fixed block of 80 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public char[] floreg;

        public double vl, vg, vsl, vsg, axid, ehd, dpfg, dpeg, dpag;
        public double hl, dave, renum1, renum2, ffact, ff2phase, dpfg_sp, uu;
        public double if_htc;
        public int march_dir, iseg, isect, nseg;
        public int section_start_node;
        public int section_end_node;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] end_mark;

        public pipe_results_type()
        {
            Initialize();
        }

        private void Initialize()
        {
            int result;
            // The native routine fills this object in place and reports its status through result.
            PsLink.initialize_pipe_results_type(this, out result);
            PsUtilities.ThrowIfRcodeNonZero(result);
        }
    }
}
