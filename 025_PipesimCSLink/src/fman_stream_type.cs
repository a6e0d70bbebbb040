using System;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
namespace PipesimCSLink
{
	/// <summary>
	/// Field order, types and Pack = 8 must match the native type exactly, because marshalling
	/// copies fields by position. Any added, removed or reordered field shifts everything after it,
	/// and Check is what detects that.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public class fman_stream_type
	{

		// Fortran Type fman_stream_type
		//	integer version, checksum
		//	logical negative_pressure
		//	double precision irate, ipres, itemp, ienth
		//	character(len=1), allocatable :: irtype
		//	integer ihandle
		//	character(len=8), allocatable :: imbaltype
		//	double precision pt_mbP, pt_mbT, pt_wtot, pt_wliq, pt_woil, pt_wwtr, &
		//	pt_frnl, pt_mfl, pt_mfwl, pt_wcut, pt_frnwl, pt_frnol, pt_gsg, &
		//	pt_gmwt, pt_rsl, pt_rso, pt_rsw, pt_rsl_c, pt_rso_c, pt_rsw_c, &
		//	pt_pbub, pt_enth, pt_entr, pt_gasz, pt_liqz, pt_oilz, pt_watz, pt_stnl, &
		//	pt_stnw, pt_stno, pt_stnwo, pt_fvfr, pt_dg, pt_dl, pt_do, pt_dw, &
		//	pt_betagas, pt_betaliq, pt_dns, pt_dave, pt_visg, pt_visl, pt_vislvr, &
		//	pt_viso, pt_visw, pt_visM, pt_liq_inv_wcut, pt_set_inv_wcut, pt_viso_l, &
		//	pt_viso_d, pt_cpg, pt_cpo, pt_cpw, pt_cpl, pt_cpM, pt_kgas, pt_koil, &
		//	pt_kwtr, pt_kliq, pt_kmix
		//
		//	double precision pt_wgas, &
		//	pt_vliq_bbld, pt_voil_bbld, pt_vwat_bbld, pt_vgas_scfd6, pt_vgas_scfd6_spge, &
		//	pt_vtot_cfd, pt_vgas_cfd, pt_oil_co, pt_erosV, pt_Cpcv, pt_Vsonic, pt_JTcoef, &
		//	pt_fvfw, pt_fvfl, pt_fvfo, pt_fvfg
		//
		//	integer*4 pt_dense,pt_iert(7), pt_ierm, pt_compflags
		//	character(len=1) pt_PPchoice
		//	character(len=1) pt_THchoice
		//	integer pt_PPmethod
		//	integer pt_THmethod
		//	double precision st_wtot,	& 	! Total mass flow
		//	st_wgas,	& 	! Gas mass flow
		//	st_woil,	& 	! Oil mass flow
		//	st_wwat,	& 	! Water mass flow
		//	st_mwt,		& 	! Molecular weight
		//	st_Gmwt,	&	! Gas molecular weight
		//	st_liq, 	&	! Volumetric flow of liquid (no gas no wax)
		//	st_oil, 	&	! Volumetric flow of oil (no gas no wax)
		//	st_gas, 	&	! Volumetric flow of gas (no liquid no wax)
		//	st_wtr, 	&	! Volumetric flow of water (no gas no wax)
		//	st_GLR, 	&	! Gas/Liquid ratio
		//	st_GOR, 	&	! Producing GOR  @ st_type conditons
		//	st_LGR, 	&	! Liquid/Gas ratio
		//	st_OGR, 	&	! Producing OGR  @ st_type conditions
		//	st_WGR, 	&	! Producing WGR  @st_type conditions
		//	st_GWR, 	&	! Producing gas/water ratio
		//	st_WCUT, 	&	! Produced WCUT  @ st_type conditons
		//	st_FRNWL,	&	! Free water fraction
		//	st_FRNOL,	&	! Free oil fraction
		//	st_xstmvol,	&	! percent easy to remove wax from entire stream
		//	st_Dg, 		& 	! Gas Density
		//	st_gsg, 	&	! Gas specific gravity
		//	st_Dl,		& 	! Density of liquid
		//	st_Do,		& 	! Density of oil
		//	st_Dw,		& 	! Density of water
		//	st_LSG, 	& 	! Liquid specific gravity
		//	st_OSG, 	& 	! Oil specific gravity
		//	st_WSG, 	& 	! Water specific gravity
		//	st_FRNl, 	& 	! Free liquid fraction
		//	st_dns, 	& 	! Density
		//	st_PED0,		! Effective pipe elevation used for calculating hydrostatic head
		//	st_TED0			! Effective pipe elevation used for calculating temperature profile
		//	integer st_PEWF	! 0 = bilinear, 1 = inverse distance
		//	double precision st_MFG,	& !Mass Flow of Gas
		//	st_MFWL,	& !Mass Flow of Liquid Water (no ice)
		//	st_MFWT,	& !Mass flow of Total Water
		//	st_MFOL,	& !Mass Flow of Liquid Oil (no solid wax)
		//	st_MFOT,	& !Mass Flow of Total Oil
		//	st_xmfwax     !Mass flow of non-soluble wax (xts, solid)
		//	end type fman_stream_type
		public int version;
		public uint checksum;

		/// <summary>
		/// Marshalled as a 4-byte integer, not a 1-byte bool, so it keeps the native integer slot
		/// size.
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)]
		public Boolean negative_pressure;
		public double irate;
		public double ipres;
		public double itemp;
		public double ienth;
		/// <summary>
		/// I1 makes each char occupy one byte on the native side. The array must hold exactly
		/// SizeConst elements when marshalled.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.I1)]
		public char[] irtype;
		public int ihandle;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.I1)]
		public char[] imbaltype;
		public double ptmbP;
		public double ptmbT;
		public double ptwtot;
		public double ptwliq;
		public double ptwoil;
		public double ptwwtr;
		public double ptfrnl;
		public double ptmfl;
		public double ptmfwl;
		public double ptwcut;
		public double ptfrnwl;
		public double ptfrnol;
		public double ptgsg;
		public double ptgmwt;
		public double ptrsl;
		public double ptrso;
		public double ptrsw;
		public double ptrsl_c;
		public double ptrso_c;
		public double ptrsw_c;
		public double ptpbub;
		public double ptenth;
		public double ptentr;
		public double ptgasz;
		public double ptliqz;
		public double ptoilz;
		public double ptwatz;
		public double ptstnl;
		public double ptstnw;
		public double ptstno;
		public double ptstnwo;
		public double ptfvfr;
		public double ptdg;
		public double ptdl;
		public double ptdo;
		public double ptdw;
		public double ptbetagas;
		public double ptbetaliq;
		public double ptdns;
		public double ptdave;
		public double ptvisg;
		public double ptvisl;
		public double ptvislvr;
		public double ptviso;
		public double ptvisw;
		public double ptvism;
		public double pt_liq_inv_wcut;
		public double pt_set_inv_wcut;
		public double ptviso_l;
		public double ptviso_d;
		public double ptcpg;
		public double ptcpo;
		public double ptcpw;
		public double ptcpl;
		public double ptcpm;
		public double ptkgas;
		public double ptkoil;
		public double ptkwtr;
		public double ptkliq;
		public double ptkmix;
		public double ptwgas;
		public double ptvliq_bbld;
		public double ptvoil_bbld;
		public double ptvwat_bbld;
		public double ptvgas_scfd6;
		public double ptvgas_scfd6_spge;
		public double ptvtot_cfd;
		public double ptvgas_cfd;
		public double ptoil_co;
		public double pterosv;
		public double ptcpcv;
		public double ptvsonic;
		public double ptjtcoef;
		public double ptfvfw;
		public double ptfvfl;
		public double ptfvfo;
		public double ptfvfg;
		public int ptdense;
		/// <summary>
		/// Fixed at seven ints to mirror pt_iert(7). The array length must stay 7.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
		public int[] ptiert;
		public int ptierm;
		public int ptcompflags;
		/// <summary>
		/// Under the default Ansi charset a lone char marshals as one byte. Padding before the
		/// following int comes from the layout rules, not from extra fields.
		/// </summary>
		public char ppchoice;
		public char thchoice;
		public int ppmethod;
		public int thmethod;
		public double stwtot;
		public double stwgas;
		public double stwoil;
		public double stwwat;
		public double stmwt;
		public double stgmwt;
		public double stliq;
		public double stoil;
		public double stgas;
		public double stwtr;
		public double stglr;
		public double stgor;
		public double stlgr;
		public double stogr;
		public double stwgr;
		public double stgwr;
		public double stwcut;
		public double stfrnwl;
		public double stfrnol;
		public double xstmvol;

		public double stdg;
		public double stgsg;
		public double stdl;
		public double stdo;
		public double stdw;
		public double stlsg;
		public double stosg;
		public double stwsg;
		public double stfrnl;
		public double stdns;

		public double stped;
		public double stted;
		public int stpewf;

		public double stmfg;
		public double stmfwl;
		public double stmfwt;
		public double stmfol;
		public double stmfot;


		/// <summary>
		/// These trailing fields are still part of the shared layout, so their order matters as
		/// much as the fields above.
		/// </summary>
		public int st_checksum;
		public int fl_checksum;
		public int one_component_fluid;

		public double orate;
		public double opres;
		public double otemp;
		public double oenth;
		/// <summary>
		/// With no ArraySubType, the default Ansi charset still gives one byte per char, the same
		/// as the I1 arrays above.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public char[] ortype;
		public int illegal_ohandle;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public char[] ombaltype;

		public double illegal_zrate;
		public double illegal_zpres;
		public double illegal_ztemp;
		public double illegal_zenth;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public char[] illegal_zrtype;
		public int illegal_zhandle;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public char[] illegal_zmbaltype;

		/// <summary>
		/// Must stay the last field. Check compares it to "++end+++", so any size or offset
		/// mismatch earlier in the layout shows up here.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public char[] end_mark;

		/// <summary>
		/// Every instance is filled by the native initializer, so the fields and arrays start with
		/// native defaults rather than CLR zeros.
		/// </summary>
		public fman_stream_type()
		{
			Initialize();
		}

		private void Initialize()
		{
			int rcode;
			PsLink.initialize_fman_stream_type(this, out rcode);
			// A non-zero rcode aborts construction with an exception, so no half-initialized
			// instance is handed out.
			PsUtilities.ThrowIfRcodeNonZero(rcode);
		}

		/// <summary>
		/// MemberwiseClone is shallow. The char[] and int[] fields are shared with the original, so
		/// changing an element in one instance changes it in the other.
		/// </summary>
		public fman_stream_type Copy()
		{
			return (fman_stream_type)this.MemberwiseClone();
		}

		/// <summary>
		/// version and checksum must be updated together with the native type whenever the layout
		/// changes. Otherwise this throws InvalidDataException even when the fields line up.
		/// </summary>
		public void Check()
		{
			if (!((version == 230419) && (checksum == 1793946166) &&
				  (PsUtilities.CompareCharArrays("++end+++", end_mark))
				 ))
			{
				throw (new InvalidDataException("Fortran Type fman_stream_type is the wrong version or wrong size"));
			}
		}
	}
}
