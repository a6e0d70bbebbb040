/*
 * Defines records marshalled to and from unmanaged memory. They cover pump degradation control and
 * results, derating, flow correlation choices, per-point pipe geometry, pipe method settings, and
 * result blocks for completions, heat transfer, extra tabulated data and pipe sectors. Every
 * struct uses sequential layout with 8-byte packing, so field order, types and fixed array lengths
 * together fix the unmanaged byte offsets. Several records embed others inline, so resizing an
 * inner struct shifts every later field of its containers. Five records open with an int version
 * and uint checksum, and these plus pipe_etc_data_type close with an 8-character end_mark.
 */
namespace PipesimCSLink {
  using System;
  using System.Reactive;
  using System.Runtime.InteropServices;
  /// <summary>
  /// Offsets with 8-byte packing: min_alpha_g at 0, perform_degradation at 8, 4 padding bytes,
  /// adjustment_factor at 16, optimise_head_degradation at 24, then tail padding to a 32-byte total
  /// so the struct stays 8-aligned in arrays.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  public struct degradation_control {
    public double min_alpha_g;
    /// <summary>
    /// UnmanagedType.Bool marshals the flag as a 4-byte integer, zero for false and any nonzero
    /// value read as true; this 4-byte width is why the following double needs padding.
    /// </summary>
    [MarshalAs(UnmanagedType.Bool)]
    public bool perform_degradation;
    public double adjustment_factor;
    [MarshalAs(UnmanagedType.Bool)]
    public bool optimise_head_degradation;
  }

  /// <summary>
  /// Internal, so it is visible only inside this assembly. Five consecutive doubles give a 40-byte
  /// layout with no padding.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  internal struct degradation_results {
    public double degradation_factor;
    public double gvf;
    public double normalised_flowrate;
    public double pump_frequency;
    public double gl_density_ratio;
  }

  /// <summary>
  /// Three doubles, 24 bytes, no padding.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  public struct derate_type {
    public double head;
    public double rate;
    public double power;
  }

  /// <summary>
  /// Seven fixed 80-element character fields, 560 bytes in all, because the default Ansi charset
  /// marshals each char as one byte. The struct is embedded in pipe_sector_results_type, so
  /// resizing any field here moves that struct's end_mark.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  public struct pipe_corrs_used_type {
    /// <summary>
    /// ByValArray embeds the characters inline rather than as a pointer; a managed array shorter
    /// than SizeConst cannot be marshalled out.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=80)]
    public char[] vmap;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=80)]
    public char[] HMAP;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=80)]
    public char[] VHLDUP;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=80)]
    public char[] HHLDUP;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=80)]
    public char[] VPLOSS;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=80)]
    public char[] HPLOSS;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=80)]
    public char[] SPLOSS;
  }

  /// <summary>
  /// version and checksum fill the first 8 bytes together, so skindamage lands at offset 8 with no
  /// padding. The three stream members sit between dpitype and drawdown, so their size decides
  /// where drawdown and every later field fall.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  public struct pipe_dcompletion_results_type {

    public int version;

    public uint checksum;

    public double skindamage;

    public double skinperf;

    public double skincompact;

    public double skingravel;

    public double rate_skin_perf;

    public double rate_skin_grav;

    public double rate_skin_damage;

    public double effective_perm;

    public double total_skin;

    public double rate_dep_skin;

    public double dwellpi;

    /// <summary>
    /// Fixed at eight characters; shorter text still occupies all eight bytes of the layout.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] dpitype;

    public fman_stream_type stream_1;

    public fman_stream_type stream_2;

    public fman_stream_type stream_3;

    public double drawdown;

    public double respres;

    public double restemp;

    public double resdpeg;

    public double completion_seglen;

    public double specific_inflow_mass;

    public double specific_inflow_liq;

    public double specific_inflow_gas;

    public double rpo;

    public double rpw;

    public double saturation;

    /// <summary>
    /// As the last field, its offset is the sum of every preceding field and padding, so any change
    /// to an earlier field moves it.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] end_mark;
  }

  /// <summary>
  /// Opens with the 8-byte version and checksum header, followed almost entirely by doubles, so
  /// padding appears only after the odd int and character fields.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  public struct pipe_detailed_heat_transfer_results_type {

    public int version;

    public uint checksum;

    public double velamb;

    public double UU;

    public double if_htc;

    public double HPIPE;

    public double HGA;

    public double Hwax;

    public double HGRND;

    public double HFA;

    public double hfa_exp;

    public double hfa_bur;

    public double hgrnd_p;

    public double DOFT;

    public double if_renum;

    public double if_pranum;

    public double if_nusnum;

    public double if_granum;

    public double if_beta;

    public double if_nusnum_forced;

    public double if_nusnum_natural;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] if_convection_mode;

    public double ifc_ratio;

    /// <summary>
    /// An int between two doubles, so 4 padding bytes follow it to keep ZFT 8-aligned.
    /// </summary>
    public int ifc_method;

    public double ZFT;

    public double rrbury;

    public double rrexp;

    public double rfa_exp;

    public double hhbury;

    public double hhexp;

    public double PCBUR;

    public double ifg_renum;

    public double ifg_pranum;

    public double ifg_nusnum;

    public double ifg_granum;

    public double ifg_beta;

    public double ifg_htc;

    public double ifl_renum;

    public double ifl_pranum;

    public double ifl_nusnum;

    public double ifl_granum;

    public double ifl_beta;

    public double ifl_htc;

    public double of_dena;

    public double of_visa;

    public double of_cpa;

    public double of_ambk;

    public double of_beta;

    public double of_renum;

    public double of_pranum;

    public double of_free_nusnum;

    public double of_forced_nusnum;

    public double of_granum;

    public double of_ralnum;

    public double of_free_htc;

    public double of_forced_htc;

    public double elev_htc;

    public double JT_htc;

    public double tot_dtg;

    public double if_dtg;

    public double cond_dtg;

    public double amb_dtg;

    public double ohtc_dtg;

    public double elev_dtg;

    public double jt_dtg;

    public double Bpipe;

    public double Bground;

    public double twaxi;

    public double tpipei;

    public double tpipeo;

    public double tmudline;

    public double htcff;

    public double ebdf;

    public double e_twaxi;

    public double e_tpipei;

    public double e_tpipeo;

    public double e_uu;

    public double e_hfa;

    public double e_hga;

    public double e_hgrnd;

    public double b_twaxi;

    public double b_tpipei;

    public double b_tpipeo;

    public double b_uu;

    public double b_hfa;

    public double b_hga;

    public double b_hgrnd;

    /// <summary>
    /// Four inline arrays of 26 doubles, 208 bytes each. Their length is fixed by SizeConst
    /// regardless of how many values the caller fills.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=26)]
    public double[] hcoat;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=26)]
    public double[] tempcoat;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=26)]
    public double[] e_tempcoat;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=26)]
    public double[] b_tempcoat;

    /// <summary>
    /// ABURY follows doubles and so starts 8-aligned. Together with the 8-character end_mark it
    /// adds 48 bytes and needs no tail padding.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=40)]
    public char[] ABURY;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] end_mark;
  }

  /// <summary>
  /// Worked offsets: isecca at 0, 4 padding bytes, seclim at 8, aslc at 16 to 19, 4 padding bytes,
  /// aslc_tol at 24, gtg_option at 32 to 35, 4 more padding bytes, net_flipper_ratio at 40.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  public struct pipe_etc_data_type {
    public int isecca;
    public double seclim;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
    public char[] aslc;
    public double aslc_tol;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
    public char[] gtg_option;
    public double net_flipper_ratio;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public char[] map_1;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public char[] map_n;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=80)]
    public char[] mapfileroot;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=80)]
    public char[] map_1_label;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=80)]
    public char[] map_n_label;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=256)]
    public char[] results_path;
    /// <summary>
    /// The character fields above end at byte 567, so icase sits at 568. After fdflag, pfdflag and
    /// max_coats, total_profile_length lands at 600 with no padding.
    /// </summary>
    public int icase;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public char[] fdflag;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public char[] pfdflag;
    public int max_coats;
    public double total_profile_length;
    [MarshalAs(UnmanagedType.Bool)]
    public bool injection_system;
    public double length_to_omit;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=20)]
    public char[] omit_meaning;
    [MarshalAs(UnmanagedType.Bool)]
    public bool temp_adjust_on_omit;
    public double max_gas_distrib_PI;
    public double max_liq_distrib_PI;
    public double pidold;
    public double axidold;
    public double length_from_inlet;
    public double length_at_last_pipeid_change;
    public double kslart_lsapre;
    public double kslart_dpsapre;
    public double kslart_vtpre;
    public int kslart_fppre;
    public double slug_LOLD;
    public double slug_DLOLD;
    public double slug_HGOLD;
    public double slug_startp;
    public double slug_starts;
    public double slug_xt;
    /// <summary>
    /// UIntPtr is pointer-sized, 4 bytes in a 32-bit process and 8 in a 64-bit one, so this
    /// struct's size and the offset of end_mark differ between the two.
    /// </summary>
    public UIntPtr branch_address;
    /// <summary>
    /// A one-element, pointer-sized inline array. Being internal does not keep it out of the
    /// unmanaged layout, because marshalling follows field order, not accessibility.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=1)]
    internal UIntPtr[] filler;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] end_mark;
  }

  /// <summary>
  /// Both 26-element double arrays are always marshalled at full length; nfdat and npfdat are
  /// separate ints and do not limit how many elements cross.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  public struct pipe_extra_results_type {

    public int version;

    public uint checksum;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=26)]
    public double[] fdat;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=26)]
    public double[] pfdat;

    public int nfdat;

    public int npfdat;

    /// <summary>
    /// fhead starts at 432 (the 8-byte header, two 208-byte arrays and two ints) and runs 780
    /// bytes. end_mark follows at 1212, and 4 tail padding bytes round the struct to 1224.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=780)]
    public char[] fhead;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] end_mark;
  }

  /// <summary>
  /// The character fields total 1160 bytes (80, four 12s, 1024 and 8), a multiple of 8, so hfactor
  /// needs no padding. The usd record follows the three doubles at 1184, and its pointer fields
  /// make this struct's size depend on process bitness.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  public struct pipe_fcorr_type {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=80)]
    public char[] corr;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public char[] map;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public char[] holdup;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public char[] ploss;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public char[] source;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=1024)]
    public char[] option;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] accell;
    public double hfactor;
    public double ffactor;
    public double s2nshf;
    public user_supplied_dll_ep_data_type usd;
  }

  /// <summary>
  /// vflow and hflow each embed a full pipe_fcorr_type. A size change in that struct, or in
  /// user_supplied_dll_ep_data_type inside it, shifts hflow by the change and every field after
  /// hflow by twice the change.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  public struct pipe_methods_data_type {

    public int version;

    public uint checksum;

    public int nseg;

    public double maxseglen;

    public pipe_fcorr_type vflow;

    public pipe_fcorr_type hflow;

    public double swap_angle;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public char[] emulsion_3phase_option;

    public int hbaltype;

    [MarshalAs(UnmanagedType.Bool)]
    public bool geothermal_gradient;

    [MarshalAs(UnmanagedType.Bool)]
    public bool multiple_U_data;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public char[] supercode;

    [MarshalAs(UnmanagedType.Bool)]
    public bool extra_one_foot_segments;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public char[] spcorr;

    public double AGADF;

    public double XLFMIN;

    public double XLFMAX;

    public double sphase_flow_eff;

    public double sphase_trmin;

    public double sphase_trmax;

    public int sphase_trmethod;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] downhill_prec_method;

    [MarshalAs(UnmanagedType.Bool)]
    public bool compare_dp;

    public double C_hazen_williams;

    public int spmoodcalc;

    public double dpatol;

    public double dprtol;

    public double dpgtol;

    public double dtatol;

    public double dtgtol;

    public double dhatol;

    public double dqgtol;

    public double speedup_factor;

    public double memory_chop_factor;

    public int segment_solution_method;

    public double minseglen;

    public double dpfgr_hi_limit;

    public double dpfgr_lo_limit;

    public double dpegr_hi_limit;

    public double dpegr_lo_limit;

    public double avert_down;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=80)]
    public char[] uconstr;

    public double uentr;

    public double EROSK;

    public double EROSion_H;

    public double EROSion_sand_rate;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] EROSion_rtype;

    public double EROSion_Sm;

    public double EROSion_Ce;

    public double EROSion_d;

    public double EROSion_sand_sg;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] erosion_method;

    /// <summary>
    /// A fixed inline array of four doubles, 32 bytes; the managed array needs at least four
    /// elements before it is marshalled out. corrosion_risk_limits below has the same form.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
    public double[] erosion_risk_limits;

    public double corrosion_pHact;

    public double corrosion_Cc;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] corrosion_method;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
    public double[] corrosion_risk_limits;

    [MarshalAs(UnmanagedType.Bool)]
    public bool corrosion_o2_bacteria;

    [MarshalAs(UnmanagedType.Bool)]
    public bool corrosion_debris;

    [MarshalAs(UnmanagedType.Bool)]
    public bool corrosion_existing_damage;

    public int corrosion_deployment_year;

    public int corrosion_assessment_year;

    public double maop_cdtf;

    public double maop_ljf;

    public double maop_smays;

    public double maop_nrult;

    public double maop_lrult;

    public double maop_mrult;

    public double maop_hrult;

    public double maop_maxp;

    public double XLPROP;

    [MarshalAs(UnmanagedType.Bool)]
    public bool apequip_dip;

    [MarshalAs(UnmanagedType.Bool)]
    public bool pi_ss_calc;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] slug_size_corr;

    [MarshalAs(UnmanagedType.Bool)]
    public bool bp_slug_calc;

    /// <summary>
    /// Nine characters is an odd length, so padding is inserted before minimum_pressure to restore
    /// 8-byte alignment.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=9)]
    public char[] sglv_calc;

    public double minimum_pressure;

    public double ramey_time;

    public double ufactor;

    public double amb_temp_override;

    [MarshalAs(UnmanagedType.Bool)]
    public bool lengthwise_temperature_gradient;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] end_mark;
  }

  /// <summary>
  /// Nine doubles fill bytes 0 to 71 and flowpath takes 72 to 75. 4 padding bytes follow, and the
  /// last four doubles run from 80, giving 112 bytes per point.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  public struct pipe_point_data_type {
    public double pid;
    public double wt;
    public double rough;
    public double ohtc;
    public double aid;
    public double aod;
    public double aaxid;
    public double aehdft;
    public double awpft;
    public int flowpath;
    public double wax_wt;
    public double ilh_power;
    public double ilh_min_temp;
    public double rod_diam;
  }

  /// <summary>
  /// After the 8-byte header, 21 doubles end at byte 175. The three int counters fill 176 to 187, 4
  /// padding bytes follow, and sector_pressure_debt starts at 192.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  public struct pipe_sector_results_type {

    public int version;

    public uint checksum;

    public double dpat;

    public double DPEt;

    public double dpst;

    public double DPFt;

    public double qilht;

    public double HLDUPt;

    public double HGDUPt;

    public double HwDUPt;

    public double HoDUPt;

    public double totvol;

    public double sector_length;

    public double sector_dist_delta;

    public double sector_elev_delta;

    public double sector_tvd_delta;

    public double sector_md_delta;

    public double sector_transit_time;

    public double sector_gas_linepack_scf;

    public double dist_start;

    public double elev_start;

    public double tvd_start;

    public double md_start;

    public int segment_count;

    public int sector_mpflow_warn_count;

    public int sector_mpflow_warn_gross_count;

    public double sector_pressure_debt;

    public double sector_flowrate_debt;

    public double max_erosion_rate;

    public double max_corrosion_rate;

    public double mix_vel_in;

    public double mix_vel_out;

    public double max_vel_max;

    public double liq_vel_in;

    public double liq_vel_out;

    public double liq_vel_max;

    public double gas_vel_in;

    public double gas_vel_out;

    public double gas_vel_max;

    public double eros_vel_in;

    public double eros_vel_out;

    public double eros_vel_max;

    public double evr_vel_in;

    public double evr_vel_out;

    public double evr_vel_max;

    public double pressure_in;

    public double pressure_out;

    public double temperature_in;

    public double temperature_out;

    public double drawdown_in;

    public double drawdown_out;

    public double res_pres_in;

    public double res_pres_in_out;

    public double res_pres_inp_mod;

    public double res_pres_inp;

    /// <summary>
    /// Embeds the 560-byte correlation-name block inline. It follows doubles, so it starts
    /// 8-aligned, and end_mark comes directly after it.
    /// </summary>
    public pipe_corrs_used_type corrs_used;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public char[] end_mark;
  }

  /// <summary>
  /// The coefficient arrays of 5, 6, 7 and 7 doubles are embedded inline, 200 bytes in all.
  /// poseidon then takes 4 bytes as a BOOL, and 4 padding bytes put min_f at 208.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  public struct pump_degradation {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=5)]
    public double[] h_c;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
    public double[] alpha_1_c;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=7)]
    public double[] alpha_0_c;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=7)]
    public double[] k_0_c;
    [MarshalAs(UnmanagedType.Bool)]
    public bool poseidon;
    public double min_f;
    public double max_f;
    public double min_r_g;
    public double max_r_g;
    public double min_phi_t;
    public double rms;
  }

  /// <summary>
  /// The character fields total 460 bytes, so address starts at 460 in a 32-bit process but at 464,
  /// after 4 padding bytes, in a 64-bit one; every later offset differs between the two.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack=8)]
  public struct user_supplied_dll_ep_data_type {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=64)]
    public char[] alias;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=128)]
    public char[] name;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public char[] sdesc;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=256)]
    public char[] descriptn;
    public UIntPtr address;
    public UIntPtr hinst;
    /// <summary>
    /// The four ints follow the two pointers, starting at 468 in a 32-bit process and at 480 in a
    /// 64-bit one.
    /// </summary>
    public int linkinfo;
    public int olgas_id;
    public int type;
    public int p_path;
    /// <summary>
    /// A 256-element inline field. With eq_plot_position and module after it, the struct's total
    /// size is still set by the pointer-dependent offsets above.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=256)]
    public char[] options;
    public int eq_plot_position;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=256)]
    public char[] module;
  }
}
