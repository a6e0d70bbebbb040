/*
 * Supplies the horizon, default-parameter, PCS-info and extent callbacks for the flat polar
 * quartic projection, bundled in one PeHorzListEntry keyed by PeProj.PJ_FLAT_POLAR_QUARTIC.
 * horizonPCS builds a world outline whose poles are straight lines and runs it through
 * PePrjFlatPolarQuartic.forward to get projected coordinates. The geographic horizon and the
 * extent come from shared normal-cylindrical and world-oval routines.
 */
using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE
{

    /**
     * Flat polar quartic horizon.
     */
    internal class PeHznFlatPolarQuartic 
    {
        static internal PeHorzListEntry vector = new PeHorzListEntry
            ( PeProj.PJ_FLAT_POLAR_QUARTIC,
                new PeHorizonFunction(horizonGCS), new PeHorizonFunction(horizonPCS),
                null,null,
                new PePCSDefaultsFunction(defaults),
                new PePCSInfoFunction(pcsinfo),
                new PePCSMinMaxFunction(pcsminmax)
            );

        static internal PeHorizon[] horizonGCS(double[] sph, double[] parm)
        {
            return (PeHorizonGCSrtns.normalCylindrical(sph, parm));
        }

        static internal PeHorizon[] horizonPCS(double[] sph, double[] parm)
        {
            PeHorizon[] horizon = null;
            horizon = PeHorizonPCSrtns.worldStraightLinePolesSetup(0.25, 
                0.1, 89, 0.0000000000002);
            // parm[2] is the slot defaults fills with the central meridian; zeroing it centres the
            // outline, and the caller's array keeps the zero afterwards.
            parm[2]= 0.0;

            // A null setup result is returned unchanged. Otherwise only horizon[0] is handed to
            // forward, and forward's count is not checked.
            if (horizon != null)
                PePrjFlatPolarQuartic.forward(sph, parm, horizon[0].size, horizon[0].coord,null,null);
	
            return (horizon);
        }

        static internal int defaults(PeParameter[] parms)
        {
            parms[0] = PeParmList.getParameter(PeParm.PARM_false_east);
            parms[1] = PeParmList.getParameter(PeParm.PARM_false_north);
            parms[2] = PeParmList.getParameter(PeParm.PARM_lon_cent);

            // The return value is how many entries of parms were filled, indices 0 to 2.
            return 3;
        }

        static internal int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs,
            double[] sph, double ang, double[] parm)
        {
            pcsinfo.north_pole_location = PePCSINFO_GEOM.PePCSINFO_POINT_TYPE;
            pcsinfo.north_pole_geometry = PePCSINFO_GEOM.PePCSINFO_STRAIGHTLINE_TYPE;
            pcsinfo.south_pole_location = PePCSINFO_GEOM.PePCSINFO_POINT_TYPE;
            pcsinfo.south_pole_geometry = PePCSINFO_GEOM.PePCSINFO_STRAIGHTLINE_TYPE;
            pcsinfo.is_horizon_convex_hull = true;
            pcsinfo.is_entire_world = true;
            pcsinfo.is_densification_needed = true;
            pcsinfo.is_central_meridian_vertical = true;
            // Dividing by ang gives the meridian in the caller's angular unit: parm[2] of pi/6
            // with ang 0.017453292519943295 yields 30.
            pcsinfo.central_meridian = parm[2]/ang;
            return 0;
        }

        static internal bool pcsminmax(PeProjcs projcs,double [] xymin,double []xymax)
        {
            return PeHorizonPCSrtns.world_oval_pcsminmax(projcs,xymin,xymax);

        }
    }
}
