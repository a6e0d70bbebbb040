/*
 * Registers horizon, defaults, info and min/max callbacks under code 43019. The PCS horizon is
 * projected with PePrjWinkelII.forward, and PCS info is delegated to the PeHznWinkelI routine.
 */
namespace ESRI.ArcGIS.PE
{
internal class PeHznWinkelII
{
    static internal PeHorzListEntry vector = new PeHorzListEntry(43019, new PeHorizonFunction(PeHznWinkelII.horizonGCS), new PeHorizonFunction(PeHznWinkelII.horizonPCS), null, null, new PePCSDefaultsFunction(PeHznWinkelII.defaults), new PePCSInfoFunction(PeHznWinkelII.pcsinfo), new PePCSMinMaxFunction(PeHznWinkelII.pcsminmax));

    /// <summary>
    /// Fills the first four slots with false easting, false northing, central meridian and standard
    /// parallel 1, per the builtin parameter table, and returns that count. parms needs at least
    /// four slots.
    /// </summary>
    static internal int defaults(PeParameter[] parms)
    {
        parms[0] = PeParmList.getParameter(0x186a1);
        parms[1] = PeParmList.getParameter(0x186a2);
        parms[2] = PeParmList.getParameter(0x186aa);
        parms[3] = PeParmList.getParameter(0x186b9);
        return 4;
    }

    static internal PeHorizon[] horizonGCS(double[] sph, double[] parm)
    {
        return PeHorizonGCSrtns.normalCylindrical(sph, parm);
    }

    static internal PeHorizon[] horizonPCS(double[] sph, double[] parm)
    {
        PeHorizon[] horizons = null;
        horizons = PeHorizonPCSrtns.worldStraightLinePolesSetup(0.25, 0.1, 89.0, 2E-13);
        // Zeroes parm[2], which is the central meridian in the defaults order, in the caller's own
        // array. It then projects the horizon points in place.
        parm[2] = 0.0;
        if (horizons != null)
        {
            PePrjWinkelII.forward(sph, parm, horizons[0].size, horizons[0].coord, null, null);
        }
        return horizons;
    }

    static internal int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
    {
        return PeHznWinkelI.pcsinfo(pcsinfo, projcs, sph, ang, parm);
    }

    static internal bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
    {
        return PeHorizonPCSrtns.world_oval_pcsminmax(projcs, xymin, xymax);
    }
}
}
