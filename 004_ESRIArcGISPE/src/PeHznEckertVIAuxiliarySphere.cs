/*
 * Supplies the horizon and extent routines for Eckert VI Auxiliary Sphere, code 43110, in the same
 * way as Eckert V. They are a normal cylindrical geographic horizon, a straight-line-pole world
 * outline projected in place by the Eckert VI Auxiliary Sphere forward routine, Eckert I PCS info
 * and an oval extent.
 */
namespace ESRI.ArcGIS.PE
{
	// Eckert VI Auxiliary Sphere, code 43110
	///<exclude/>
	internal class PeHznEckertVIAuxiliarySphere
	{
		internal static PeHorizon[] horizonGCS (
			double[] sph,
			double[] parm)
		{
			return PeHorizonGCSrtns.normalCylindrical (sph, parm);
		}

		internal static PeHorizon[] horizonPCS (
			double[] sph,
			double[] parm)
		{
			PeHorizon[] horizon = PeHorizonPCSrtns.worldStraightLinePolesSetup (.25, .1, 89.0, 2e-13);

			// central_meridian is forced to 0 so no horizon translation is needed
			parm[2] = 0.0;

			// define the POLES
			if (horizon != null) {
				PePrjEckertVIAuxiliarySphere.forward (sph, parm, horizon[0].size, horizon[0].coord, null, null);
			}
			return horizon;
		}

		internal static int defaults (
			PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter (100001);
			parms[1] = PeParmList.getParameter (100002);
			parms[2] = PeParmList.getParameter (100010);
			// The method returns 4, the number of filled slots, not the highest index: slot 12 is
			// filled, and slots 3 to 11 stay as the caller left them.
			parms[12] = PeParmList.getParameter (100035);
			return 4;
		}

		internal static int pcsinfo (
			PePCSInfo pcsinfo,
			PeProjcs projcs,
			double[] sph,
			double ang,
			double[] parm)
		{
			return PeHznEckertI.pcsinfo (pcsinfo, projcs, sph, ang, parm);
		}

		internal static bool pcsminmax (
			PeProjcs projcs,
			double[] xymin,
			double[] xymax)
		{
			return PeHorizonPCSrtns.world_oval_pcsminmax (projcs, xymin, xymax);
		}

		internal static PeHorzListEntry vector = new PeHorzListEntry (43110,
			new PeHorizonFunction (horizonGCS), new PeHorizonFunction (horizonPCS), null, null, new PePCSDefaultsFunction (
			defaults), new PePCSInfoFunction (pcsinfo), new PePCSMinMaxFunction (pcsminmax));

	}
}
