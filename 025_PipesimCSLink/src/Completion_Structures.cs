using System;
using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    // Mirrors of the engine's well completion records. The engine's own layouts are not in this
    // repository: the fields are the ones the code reads or writes, with the names, types and order it
    // uses; the lengths of text and array fields are assumed, and fields nothing here uses are left
    // out. A class with a constructor is filled by the engine's initializer when it is created. Check
    // each mirror against the engine's record before it is handed to the engine.

    /// <summary>
    /// Input of the completion calculations; its parts are embedded records.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class completion_main_type
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public char[] label;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] completion_type;
        public double Pws, Pwf, Q;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public char[] rtype;
        public int ctype;
        [MarshalAs(UnmanagedType.Bool)]
        public bool injecting;
        [MarshalAs(UnmanagedType.Bool)]
        public bool ifpbpc;
        [MarshalAs(UnmanagedType.Bool)]
        public bool stream_is_coned;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] completion_hbal;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] WCETYP;
        [MarshalAs(UnmanagedType.Bool)]
        public bool ifp_permtab;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fcv_present;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] fcv_shutin_mode;
        public int fcv_handle;
        public completion_wcoption_type WCOPTION = new completion_wcoption_type();
        public completion_fcv_type FCV = new completion_fcv_type();
        public completion_ifp_type IFP = new completion_ifp_type();
        public completion_horwell_type horwell = new completion_horwell_type();
        public completion_permtab_type permtab = new completion_permtab_type();
        public completion_construction_data_type construction_data = new completion_construction_data_type();
        public completion_b_data_type bdata = new completion_b_data_type();
        public completion_etc_data_type etc = new completion_etc_data_type();
        /// <summary>
        /// Address of the layer curve, owned by the caller.
        /// </summary>
        public IntPtr p_layer_curve;
        public completion_trilinear_type trilinear = new completion_trilinear_type();

        public completion_main_type()
        {
            PsLink.initialize_completion_main_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }

    /// <summary>
    /// Layer data, read through PsCompletionLayerData.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class completion_b_data_type
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool active;
        [MarshalAs(UnmanagedType.Bool)]
        public bool ifp_coning;
        [MarshalAs(UnmanagedType.Bool)]
        public bool layer_allows_injection;
        [MarshalAs(UnmanagedType.Bool)]
        public bool layer_allows_production;
        public int layer_handle;
        public double pws_i, t_layer;
    }

    /// <summary>
    /// Well completion options (perforations, gravel pack, fractures and their skins).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class completion_wcoption_type
    {
        public double CHOKE_LEN, CHOKE_PERM, DENSH, FF_DAM_PERM, FP_DAM_DEPTH, LENPF, LENTUN;
        public double PRMCZ, PRMDZ, PRMGR, PRMVT, RADCZ, RADDZ, RADPF, THKCL;
        public double frac_kf, frac_wf, frac_xf, phase_angle, radscr, thk_md, thkcl_ratio;
        public double wc_casing_id, wc_deviation;
        public int PERFSM;
        [MarshalAs(UnmanagedType.Bool)]
        public bool calc_chokeskin;
        [MarshalAs(UnmanagedType.Bool)]
        public bool calc_dzskin;
        [MarshalAs(UnmanagedType.Bool)]
        public bool calc_faceskin;
        [MarshalAs(UnmanagedType.Bool)]
        public bool calc_fpskin;
        [MarshalAs(UnmanagedType.Bool)]
        public bool calc_gpskin;
        [MarshalAs(UnmanagedType.Bool)]
        public bool calc_pfskin;
        [MarshalAs(UnmanagedType.Bool)]
        public bool calc_ppdskin;
        [MarshalAs(UnmanagedType.Bool)]
        public bool calc_thkcl_tvd;
        [MarshalAs(UnmanagedType.Bool)]
        public bool frac_tr;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class completion_fcv_type
    {
    }

    /// <summary>
    /// Inflow performance data; ifptyp names the model.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class completion_ifp_type
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] ifptyp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public char[] pitype;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public char[] pss_ipr_basis;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] pss_gasmethod;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] pss_iprtype;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] ifp_res_size_type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] ifp_drain_skin_type;
        public double aofp, backpC, backpN, fetk_exp, vogel_picoef;
        public double ifp_Ct, ifp_dynamic_skin, ifp_por, ifp_shapefactor, ifp_time, ifparea, ifpprm, ifprde;
        public double ifpskn, ifpthk, ifpwbd;
        public int backpcu;
        [MarshalAs(UnmanagedType.Bool)]
        public bool ifp_calc_dyn_skin;
        [MarshalAs(UnmanagedType.Bool)]
        public bool ifp_calc_mech_skin;
        [MarshalAs(UnmanagedType.Bool)]
        public bool ifp_swap_transient_to_pss;
        [MarshalAs(UnmanagedType.Bool)]
        public bool wcut_correct;
        // The productivity index and the two coefficients of the Jones and Forchheimer inflow
        // equations (124's PI, Jones and Forchheimer completions); names and place are guesses.
        public double ifppi, ifp_a, ifp_b;
    }

    /// <summary>
    /// Horizontal well geometry and permeabilities.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class completion_horwell_type
    {
        public double completion_length, well_length, hadim, hbdim, heccent, hrext;
        public double hkx, hky, hkz, hxzero, hymid, hzzero;
    }

    /// <summary>
    /// Relative permeability table of at most 30 rows; n rows are used.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class completion_permtab_type
    {
        public int n;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public double[] tabsat;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public double[] taboil;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public double[] tabwat;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class completion_construction_data_type
    {
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class completion_etc_data_type
    {
    }

    /// <summary>
    /// Trilinear (fractured well) transient model data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class completion_trilinear_type
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public char[] basis;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] forecasting;
        public double thickness, xe, xf, wf, kf, ki, ko;
        public double porf, pori, poro, ctf, cti, cto, rwell, time;
        public int number_of_fractures;
        [MarshalAs(UnmanagedType.Bool)]
        public bool choke_skin;
    }

    /// <summary>
    /// Skins found by the completion calculations.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class completion_results_type
    {
        public double skindamage, skincompact, skingravel, skinfp, skin_part_pen, skin_deviation;
        public double total_mech_skin, total_dync_skin_liq, total_dync_skin_gas;

        public completion_results_type()
        {
            PsLink.initialize_completion_results_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }

    /// <summary>
    /// Inflow performance curve: ipr_curve_dim points of rates and flowing pressures.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class completion_ipr_results_type
    {
        public int ipr_curve_dim;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PsConstants.ipr_curve_dim)]
        public double[] liq_rate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PsConstants.ipr_curve_dim)]
        public double[] gas_rate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PsConstants.ipr_curve_dim)]
        public double[] pwf;

        public completion_ipr_results_type()
        {
            PsLink.initialize_completion_ipr_results_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }

    /// <summary>
    /// Characterisation choices of a compositional fluid, as engine codes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class characterisation_control_type
    {
        public int iflashpackage, system, acf_corr, crit_corr, vshift_corr, thermCoeffs_corr, bics_corr;

        public characterisation_control_type()
        {
            PsLink.initialize_characterisation_control_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }
}
