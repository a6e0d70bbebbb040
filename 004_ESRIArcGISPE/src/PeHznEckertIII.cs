/*
 * Registers the Eckert III horizon routines under code 43013 in one PeHorzListEntry: a geographic
 * horizon, a projected horizon, a parameter-defaults routine, and info and extent routines, with
 * two slots left null. The projected horizon builds a whole-world outline in geographic
 * coordinates and then projects it in place with the Eckert III forward routine.
 */
namespace ESRI.ArcGIS.PE
{
	/// <summary>
	/// PE Horizon Eckert III functions.
	/// </summary>
	internal class PeHznEckertIII
	{
		static internal PeHorzListEntry vector = new PeHorzListEntry(43013, new PeHorizonFunction(horizonGCS),
																	 new PeHorizonFunction(horizonPCS),
																	 null,
																	 null,
																	 new PePCSDefaultsFunction(defaults),
																	 new PePCSInfoFunction(pcsinfo),
																	 new PePCSMinMaxFunction(pcsminmax));
		static internal PeHorizon[] horizonGCS(double[] sph, double[] parm)
		{
			return PeHorizonGCSrtns.normalCylindrical(sph, parm);
		}
		static internal PeHorizon [] horizonPCS(double[] sph, double[] parm)
		{
			PeHorizon [] hptr=null;

			hptr = PeHorizonPCSrtns.worldStraightLinePolesSetup(0.25,
									 0.1, 89.0, 2e-13/*SMALLVAL*/);
			// Sets the caller's parm[2] to zero before projecting, and the change stays in the
			// caller's array.
			parm[2] = 0.0;
			if (hptr != null)
			{
				// Only the first horizon's points are projected, and they are overwritten in
				// place.
				PePrjEckertIII.forward(sph, parm, hptr[0].size, hptr[0].coord,
									   null, null);
			}
			return hptr;
		}
		internal static int defaults(PeParameter[] parms)
		{
			parms[0] = (PeParameter)PeParmList.getParameter(100001);
			parms[1] = (PeParameter)PeParmList.getParameter(100002);
			parms[2] = (PeParameter)PeParmList.getParameter(100010);
			// Returns the number of slots filled, which are indices 0 to 2.
			return 3;
		}
		internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs,
				double[]sph, double ang, double[] parm)
		{
			return PeHznEckertI.pcsinfo(pcsinfo, projcs, sph, ang, parm);
		}
		internal static bool pcsminmax(PeProjcs projcs,
		double[] xymin, double[] xymax)
		{
			return PeHorizonPCSrtns.world_oval_pcsminmax(projcs, xymin, xymax);
		}
	}
}
