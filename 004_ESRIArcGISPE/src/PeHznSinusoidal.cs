/*
 * Supplies the horizon, default-parameter, PCS-info and extent callbacks for the sinusoidal
 * projection, bundled in one PeHorzListEntry keyed by PeProj.PJ_SINU. Unlike a straight-line-pole
 * outline, the world outline here closes at single pole points. It is passed through
 * PePrjSinusoidal.forward to reach projected coordinates. The geographic horizon and the extent
 * reuse the shared normal-cylindrical and world-oval routines.
 */
using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE
{

    /**
     * Sinusoidal horizon.
     */
    internal class PeHznSinusoidal 
    {
        static internal PeHorzListEntry vector = new PeHorzListEntry 
            ( PeProj.PJ_SINU,
              new PeHorizonFunction(horizonGCS), 
              new PeHorizonFunction(horizonPCS),
              null, null,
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
            horizon = PeHorizonPCSrtns.worldPointPolesSetup(0.25, 0.0000000000002);
            // Zeroing parm[2], the central meridian slot per defaults, centres the outline; the
            // caller sees the zero afterwards.
            parm[2]= 0.0;

            // Only horizon[0] is projected, and it is skipped when setup returns null.
            if (horizon != null)
                PePrjSinusoidal.forward(sph, parm, horizon[0].size, horizon[0].coord,null,null);

            return (horizon);
        }

        static internal int defaults(PeParameter[] parms)
        {
            parms[0] = PeParmList.getParameter(PeParm.PARM_false_east);
            parms[1] = PeParmList.getParameter(PeParm.PARM_false_north);
            parms[2] = PeParmList.getParameter(PeParm.PARM_lon_cent);

            return 3;
        }

        static internal int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs,
            double[] sph, double ang, double[] parm)
        {
            // Both poles are points in location and geometry, and is_densification_needed is left
            // unset here.
            pcsinfo.north_pole_location = PePCSINFO_GEOM.PePCSINFO_POINT_TYPE;
            pcsinfo.north_pole_geometry = PePCSINFO_GEOM.PePCSINFO_POINT_TYPE;
            pcsinfo.south_pole_location = PePCSINFO_GEOM.PePCSINFO_POINT_TYPE;
            pcsinfo.south_pole_geometry = PePCSINFO_GEOM.PePCSINFO_POINT_TYPE;
            pcsinfo.is_horizon_convex_hull=true;
            pcsinfo.is_entire_world = true;
            pcsinfo.is_central_meridian_vertical = true;
            // parm[2]/ang expresses the meridian in the caller's unit, so pi/6 over the degree
            // factor is 30.
            pcsinfo.central_meridian = parm[2]/ang;
            return 0;
        }

        static internal bool pcsminmax(PeProjcs projcs,double [] xymin,double []xymax)
        {
            return PeHorizonPCSrtns.world_oval_pcsminmax(projcs,xymin,xymax);
        }
    }
}
