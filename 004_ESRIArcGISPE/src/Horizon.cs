/*
 * Registers horizon and parameter callbacks for two projections that cover the whole world. Each
 * class wraps its static methods in delegates and bundles them into a PeHorzListEntry named
 * vector. The geographic horizon comes straight from the normal cylindrical routine. The projected
 * horizon is a world outline with point poles, which the projection's forward routine then
 * transforms in place.
 */
namespace ESRI.ArcGIS.PE
{
	internal class PeHznQuarticAuthalic
	{
		/// <summary>
		/// These delegate fields must stay above vector. Static field initializers run in textual
		/// order, and vector captures the values they hold at that moment.
		/// </summary>
		internal static PePCSDefaultsFunction defaults_fptr = new PePCSDefaultsFunction(defaults);
		internal static PePCSInfoFunction pcsinfo_fptr = new PePCSInfoFunction(pcsinfo);
		internal static PePCSMinMaxFunction pcsminmax_fptr = new PePCSMinMaxFunction(pcsminmax);

		internal static PeHorizonFunction gcshorizon_fptr = new PeHorizonFunction(horizonGCS);
		internal static PeHorizonFunction pcshorizon_fptr = new PeHorizonFunction(horizonPCS);

		internal static PeHorizon[] horizonGCS(double[] sph, double[] parm) 
		{
			return PeHorizonGCSrtns.normalCylindrical(sph,parm);
		}

		internal static PeHorizon[] horizonPCS(double[] sph, double[] parm) 
		{
			PeHorizon[] hptr = null;

			// If setup returns null, the check below skips projection and null goes back to the
			// caller.
			hptr = PeHorizonPCSrtns.worldPointPolesSetup(0.25,2e-13);
			
			// The outline is projected with a central meridian of zero. This write changes the
			// caller's parm array, so the value is still zero after the call returns.
			parm[Peq.PE_PARM_CM] = 0.0;
			if (hptr != null) { // Don't project the stop value
				PePrjQuarticAuthalic.forward(sph,parm,hptr[0].size,hptr[0].coord, null,null);
			}
			return hptr;
		}

		internal static int defaults(PeParameter[] parms)
		{
			// Each slot gets a parameter object looked up by its code. The return value,
			// PE_PARM_CM+1, is one past the highest slot set.
			parms[Peq.PE_PARM_R] = PeParmList.getParameter(100001);
			parms[Peq.PE_PARM_F] = PeParmList.getParameter(100002);
			parms[Peq.PE_PARM_CM] = PeParmList.getParameter(100010);
			return(Peq.PE_PARM_CM+1);
		}

		internal static int pcsinfo(PePCSInfo pcsinfo,
			   Expressions.PeProjcs projcs,
			   double[] sph,
			   double ang,
			   double[] parm)
		{
			pcsinfo.north_pole_location = Peq.PE_POINT_ON_BORDER;
			pcsinfo.north_pole_geometry = Peq.PE_POINT_SINGULAR;
			pcsinfo.south_pole_location = Peq.PE_POINT_ON_BORDER;
			pcsinfo.south_pole_geometry = Peq.PE_POINT_SINGULAR;
			pcsinfo.is_horizon_convex_hull = true;
			pcsinfo.is_entire_world = true;
			pcsinfo.is_central_meridian_vertical = true;
			// The stored meridian is divided by ang. For example, a stored value of π/2 with ang
			// of π/180 is reported as 90.
			pcsinfo.central_meridian = parm[Peq.PE_PARM_CM]/ang;
			return 0;
		}

		/*
		 * For all spheroidal size ranges.
		 */

		internal static bool pcsminmax(Expressions.PeProjcs projcs, double[] xymin, double[] xymax)
		{
			return PeHorizonPCSrtns.world_oval_pcsminmax(projcs,xymin,xymax);
		}

		internal static PeHorzListEntry vector = new PeHorzListEntry(Peq.PE_PROJ_QUARTIC_AUTHALIC,
			gcshorizon_fptr, pcshorizon_fptr, null,null, 
			defaults_fptr, pcsinfo_fptr, pcsminmax_fptr);
	}
	internal class PeHznMollweideAuxiliarySphere
	{
		internal static PePCSDefaultsFunction defaults_fptr = new PePCSDefaultsFunction(defaults);
		internal static PePCSInfoFunction pcsinfo_fptr = new PePCSInfoFunction(pcsinfo);
		internal static PePCSMinMaxFunction pcsminmax_fptr = new PePCSMinMaxFunction(pcsminmax);

		internal static PeHorizonFunction gcshorizon_fptr = new PeHorizonFunction(horizonGCS);
		internal static PeHorizonFunction pcshorizon_fptr = new PeHorizonFunction(horizonPCS);

		internal static PeHorizon[] horizonGCS(double[] sph, double[] parm) 
		{
			return PeHorizonGCSrtns.normalCylindrical(sph,parm);
		}

		internal static PeHorizon[] horizonPCS(double[] sph, double[] parm) 
		{
			PeHorizon[] hptr = null;

			hptr = PeHorizonPCSrtns.worldPointPolesSetup(0.25,2.2e-12);

			
			// As in the quartic case, the caller's central meridian is zeroed in place before the
			// Mollweide forward routine projects the outline.
			parm[Peq.PE_PARM_CM] = 0.0;
			if (hptr != null) { // Don't project the stop value
				PePrjMollweideAuxiliarySphere.forward(sph,parm,hptr[0].size,hptr[0].coord, null,null);
			}
			return hptr;
		}

		internal static int defaults(PeParameter[] parms)
		{
			parms[Peq.PE_PARM_R] = PeParmList.getParameter(100001);
			parms[Peq.PE_PARM_F] = PeParmList.getParameter(100002);
			parms[Peq.PE_PARM_CM] = PeParmList.getParameter(100010);
			// Besides the three shared slots, a fourth parameter is placed at index 12, and the
			// method reports 4.
			parms[12] = PeParmList.getParameter(100035);
			return 4;
		}

		internal static int pcsinfo(PePCSInfo pcsinfo,
			   Expressions.PeProjcs projcs,
			   double[] sph,
			   double ang,
			   double[] parm)
		{
			// Pole and meridian information is taken unchanged from the plain Mollweide routine.
			return PeHznMollweide.pcsinfo(pcsinfo,projcs,sph,ang,parm);
		}

		internal static bool pcsminmax(Expressions.PeProjcs projcs, double[] xymin, double[] xymax)
		{
			return PeHorizonPCSrtns.world_oval_pcsminmax(projcs,xymin,xymax);
		}

		internal static PeHorzListEntry vector = new PeHorzListEntry(
			Peq.PE_PROJ_MOLLWEIDE_AUXILIARY_SPHERE,
			gcshorizon_fptr, pcshorizon_fptr, null,null, 
			defaults_fptr, pcsinfo_fptr, pcsminmax_fptr);
	}
}
