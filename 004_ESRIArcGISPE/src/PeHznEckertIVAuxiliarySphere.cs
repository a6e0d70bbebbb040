/*
 * Same callbacks as the plain Eckert IV entry under its own code, but the outline is projected
 * with the auxiliary-sphere forward routine and one more default parameter is supplied.
 */
namespace ESRI.ArcGIS.PE
{
	internal class PeHznEckertIVAuxiliarySphere
	{
		internal static PeHorzListEntry vector = new PeHorzListEntry (
								43112,
								new PeHorizonFunction (horizonGCS),
								new PeHorizonFunction (horizonPCS),
								null, null,
								new PePCSDefaultsFunction (defaults),
								new PePCSInfoFunction (pcsinfo),
								new PePCSMinMaxFunction (pcsminmax)
								);

		internal static PeHorizon[] horizonGCS (double[] sph, double[] parm)
		{
		 	return PeHorizonGCSrtns.normalCylindrical (sph, parm);
		}

		internal static PeHorizon[] horizonPCS (double[] sph, double[] parm)
		{
			PeHorizon[] horizon = null;
			horizon = PeHorizonPCSrtns.worldStraightLinePolesSetup (0.25, 0.1, 89.0, 2e-13);

			// Zeroes slot 2 in the caller's array before the outline is projected in place.
			parm[2] = 0.0;

			if (horizon != null)
				PePrjEckertIVAuxiliarySphere.forward (sph, parm, horizon[0].size, horizon[0].coord, null, null);

			return horizon;
		}

		internal static int defaults (PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter (100001);
			parms[1] = PeParmList.getParameter (100002);
			parms[2] = PeParmList.getParameter (100010);
			// Slot 12 is filled while slots 3 to 11 stay untouched; the return counts the four
			// filled slots.
			parms[12] = PeParmList.getParameter (100035);
			return 4;
		}

		internal static int pcsinfo (PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			return PeHznEckertI.pcsinfo (pcsinfo, projcs, sph, ang, parm);
		}

		internal static bool pcsminmax (PeProjcs projcs, double[] xymin, double[] xymax)
		{
			return PeHorizonPCSrtns.world_oval_pcsminmax (projcs, xymin, xymax);
		}
	}

}
