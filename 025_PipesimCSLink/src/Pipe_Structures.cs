using System;
using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    // Mirrors of the engine's pipe calculation records. The engine's own layouts are not in this
    // repository: the fields are the ones the code reads or writes, with the names, types and order it
    // uses; the lengths of text and array fields are assumed, and fields nothing here uses are left
    // out. A class with a constructor is filled by the engine's initializer when it is created. Check
    // each mirror against the engine's record before it is handed to the engine.

    /// <summary>
    /// Input of one pipe sector calculation.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class pipe_c_sector_type
    {
        /// <summary>
        /// Addresses of the node tables and of the completion and heat transfer records, set by
        /// PsPipe.pipe_sector_c for the time of the call.
        /// </summary>
        public IntPtr geom1, geom2, temp, U, comp, dht_data;

        public pipe_c_sector_type()
        {
            PsLink.initialize_pipe_c_sector_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class pipe_section_type
    {
        public pipe_section_type()
        {
            PsLink.initialize_pipe_section_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class pipe_detailed_heat_transfer_data_type
    {
        public pipe_detailed_heat_transfer_data_type()
        {
            PsLink.initialize_pipe_detailed_heat_transfer_data_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }

    /// <summary>
    /// Results of one pipe segment, read through PsPipeSegmentResultData.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class pipe_segment_results_type
    {
        public int section_number;
        public int section_start_node;
        public int section_end_node;
        public int rate_sign;
        [MarshalAs(UnmanagedType.Bool)]
        public bool finish_the_sector;
        public double PIN, POUT, TIN, TOUT, HIN, HOUT, PAVE, TAVE;
        public double HAVE, Pgrad, tgrad, hgrad, qgrad, Vsonic, ADEG, SEGMTL;
        public int ICNTT;
        public int ICNTP;
        public int ISG;
        public int NSG;
        public double tamb, tambin, tambout, tamb_at_section_end_node, ARAD, AXID, DNS, DPAG;
        public double DPEG, DPFG, DPSG, sp_dpeg, sp_dpfg, mp_dpeg, FFRAT, sp_ffact;
        public double PIDFTp, PIDFTw, PIDinw, ruffw, wax_wt, EHDFT, wetted_perimiter, PODin;
        public double PODft, RENUM, VSL, VSG, VSO, VSW, VM, HL;
        public double HwL, VL, VG, VO, VW, froude_gas, froude_liq, erosion_velocity;
        public double erosion_rate, corrosion_rate, corrosion_pHco2, corrosion_pHact, corrosion_ppco2, corrosion_fco2, corrosion_mafgly, corrosion_mofco2;
        public double corrosion_fglyc, corrosion_fs, corrosion_vr, corrosion_vm, corrosion_ts, corrosion_risk, corrosion_pit_rate, corrosion_accumulated;
        public double erosion_sand_mass_rate, ilh_power;
        public int IFLOREG;
        public int IFLOREG_ow;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public char[] FLOREG;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] XTRAPL;
        public int aslc_step_num;
        public double dpa1, DPE1, dps1, DPF1, dpa2, DPE2, dps2, DPF2;
        public double HLDUP2, HGDUP2, HwDUP2, HoDUP2, totvl2, qilh2, section_transit_time, section_gas_linepack_scf;
        public double sector_dist_delta, sector_elev_delta, section_length_delta, seg_dist_start, seg_elev_start, seg_tvd_start, seg_md_start, seg_dist_end;
        public double seg_elev_end, seg_tvd_end, seg_md_end, mp, mt, mholdup;
        public pipe_sector_results_type scr;
        public pipe_dcompletion_results_type dcomp;
        public pipe_detailed_heat_transfer_results_type dhtr;
        public pipe_extra_results_type extra;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public double[] bjkslart;
        public double kslart_lsa, kslart_dpsa, kslart_vtail, kslart_slgr;
        public int kslart_fp;
        public int kslart_mode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] kslart_slntxt;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] kslart_frqtxt;
        public char kslart_stbtxt;
        [MarshalAs(UnmanagedType.Bool)]
        public bool threephase_holdups_available;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public double[] usercorr_extra;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public char[] usercorr_alias;
        public double slug_pi_ss, slug_period, slug_mean_volume, slug_lenm, slug_freqm, slug_len1, slug_freq1, slug_len2;
        public double slug_freq2, slug_len3, slug_freq3;
        [MarshalAs(UnmanagedType.Bool)]
        public bool ssbna;
        public double slug_LOLD, slug_DLOLD, slug_HGOLD, slug_startp, slug_starts, slug_xt, bp_slug_Hle_mf, bp_slug_Hls_mf;
        public double bp_slug_Ls_mf, bp_slug_Lb_mf, bp_slug_Ls1000_mf, bp_slug_Lb1000_mf, bp_slug_Fs_mf, bp_slug_Fs1000_mf, bp_slug_comp_code;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] seglen_setter;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] mainc;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public char[] sector_label;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public char[] segment_label;

        public pipe_segment_results_type()
        {
            PsLink.initialize_pipe_segment_results_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct pipe_coating_type
    {
    }
}
