/*
 * Provides the callbacks for one projection type and bundles them into a single static list entry
 * under a numeric code. Every function branches on whether the spheroid counts as a sphere by
 * PeMacros.PE_SPHERE. horizonGCS builds the valid longitude/latitude region around the normalized
 * central meridian. horizonPCS builds a boundary in projected space, either directly as a box or
 * by tracing two meridians through PePrjCassini.forward. pcsminmax projects four sample points
 * with a cloned coordinate system to get an x/y extent. The functions rely on the parameter slot
 * layout that defaults sets up: slot 2 is read as the central meridian, and slots 5 and 6 are read
 * by horizonPCS.
 */
namespace ESRI.ArcGIS.PE
{
    internal class PeHznCassini
    {
        /// <summary>
        /// Wraps the functions below as delegates in their fixed slot order; the two null slots
        /// supply no function for those positions.
        /// </summary>
        internal static PeHorzListEntry vector = new PeHorzListEntry(43028, new PeHorizonFunction(horizonGCS), new PeHorizonFunction(horizonPCS), null, null, new PePCSDefaultsFunction(defaults), new PePCSInfoFunction(pcsinfo), new PePCSMinMaxFunction(pcsminmax));

        /// <summary>
        /// Reads the eccentricity from sph[1] and the central meridian from parm[2] in radians, and
        /// returns a one-element horizon array.
        /// </summary>
        internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
        {
            PeHorizon[] horiztemp = null;
            double a = sph[0];
            double ecc = sph[1];
            double cmeridian = parm[2];
            double range;
            double minlng;
            double maxlng;
            double minlat;
            double maxlat;
            int convex;

            // The meridian is normalized first, so the ±π/2 and ±π/4 comparisons below act on the
            // normalized value.
            cmeridian = PeMath.delta(cmeridian);

            if (PeMacros.PE_SPHERE(ecc) == true) 
            {

                // Sphere replicate code: 1 for a meridian in [0, π/2), 2 for (−π/2, 0), and 3 when
                // its absolute value is at least π/2.
                if (PeMacros.PE_ABS(cmeridian) < PeConstants.PE_HALF_PI)
                {
                    if (cmeridian >= 0) 
                    {
                        convex = 1;
                    } 
                    else 
                    {
                        convex = 2;
                    }
                } 
                else 
                {
                    convex = 3;
                }

                // Builds a thin equatorial strip half a turn wide on the side away from the
                // meridian. For cm = 0 it spans longitude −3π/2−2e-7 to −π/2+2e-7 and latitude
                // ±2e-7; a negative meridian mirrors this to cm+π/2 through cm+3π/2.
                if (cmeridian >= 0) 
                {
                    minlng = cmeridian - PeConstants.PE_THREE_HALF_PI - 2e-07;
                    minlat = -2e-07;
                    maxlng = cmeridian - PeConstants.PE_HALF_PI + 2e-07;
                    maxlat = 2e-07;
                } 
                else 
                {
                    minlng = cmeridian + PeConstants.PE_HALF_PI - 2e-07;
                    minlat = -2e-07;
                    maxlng = cmeridian + PeConstants.PE_THREE_HALF_PI + 2e-07;
                    maxlat = 2e-07;
                }

                // The sphere horizon is a five-vertex closed ring, with the last vertex repeating
                // the first, and it is marked kind 1 and inclusive 0, unlike the spheroid's
                // two-corner inclusive box.
                horiztemp = new PeHorizon[1];
                if (horiztemp != null) 
                {
                    horiztemp[0] = new PeHorizon();
                    horiztemp[0].nump = 1;
                    horiztemp[0].kind = 1;
                    horiztemp[0].inclusive = 0;
                    horiztemp[0].replicate = convex;
                    horiztemp[0].size = 5;
                    horiztemp[0].coord = new double[horiztemp[0].size,2];
                    if (horiztemp[0].coord != null) 
                    {
                        horiztemp[0].coord[0,0] = minlng;
                        horiztemp[0].coord[0,1] = minlat;
                        horiztemp[0].coord[1,0] = minlng;
                        horiztemp[0].coord[1,1] = maxlat;
                        horiztemp[0].coord[2,0] = maxlng;
                        horiztemp[0].coord[2,1] = maxlat;
                        horiztemp[0].coord[3,0] = maxlng;
                        horiztemp[0].coord[3,1] = minlat;
                        horiztemp[0].coord[4,0] = minlng;
                        horiztemp[0].coord[4,1] = minlat;
                    } 
                    else 
                    {
                        horiztemp = null;
                    }
                }

            } // sphere
            else 
            {
                // On a spheroid the region is a pole-to-pole band π/4 either side of the meridian;
                // for cm = π/2 the band runs from π/4 to 3π/4 and, since cm > π/4, the replicate
                // code is 2.
                range = PeConstants.PE_QUARTER_PI;
                minlng = cmeridian - range;
                minlat = -PeConstants.PE_HALF_PI;
                maxlng = cmeridian + range;
                maxlat = PeConstants.PE_HALF_PI;
                if (PeMacros.PE_ABS(cmeridian) <= range) 
                {
                    convex = 3;
                } 
                else if (cmeridian > range) 
                {
                    convex = 2;
                } 
                else 
                {
                    convex = 1;
                }

                horiztemp = new PeHorizon[1];
                if (horiztemp != null) 
                {
                    horiztemp[0] = new PeHorizon();
                    horiztemp[0].nump = 1;
                    horiztemp[0].kind = 0;
                    horiztemp[0].inclusive = 1;
                    horiztemp[0].replicate = convex;
                    // A size of 2 stores only the minimum and maximum corners.
                    horiztemp[0].size = 2;
                    horiztemp[0].coord = new double[horiztemp[0].size,2];
                    if (horiztemp[0].coord != null) 
                    {
                        horiztemp[0].coord[0,0] = minlng;
                        horiztemp[0].coord[0,1] = minlat;
                        horiztemp[0].coord[1,0] = maxlng;
                        horiztemp[0].coord[1,1] = maxlat;
                    } 
                    else 
                    {
                        horiztemp = null;
                    }
                }

            } // spheroid

            return horiztemp;
        }

#region HorizonPCS

        /// <summary>
        /// Reads the radius from sph[0], the scale factor from parm[5] and parm[6]; the spheroid
        /// branch also overwrites parm[2].
        /// </summary>
        internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
        {
            PeHorizon[] horiztemp = null;
            double a = sph[0];
            double ecc = sph[1];
            double scale_factor =  parm[5];
            double false_easting = parm[6];
            int i, j;
            double delt1;
            int maxp;
            int convex;

            if (PeMacros.PE_SPHERE(ecc) == true) 
            {
                horiztemp = new PeHorizon[1];
                if (horiztemp != null) 
                {
                    horiztemp[0] = new PeHorizon();
                    horiztemp[0].nump = 1;
                    horiztemp[0].kind = 0;
                    horiztemp[0].inclusive = 1;
                    horiztemp[0].replicate = 0;
                    horiztemp[0].size = 2;
                    horiztemp[0].coord = new double[horiztemp[0].size,2];
                    if (horiztemp[0].coord != null)
                    {
                        // The sphere box spans x = ±a·π/2·k and the second coordinate from a·(−π −
                        // parm[6])·k to a·(π − parm[6])·k, where k is the scale factor.
                        horiztemp[0].coord[0,0] = a * -PeConstants.PE_HALF_PI * scale_factor;
                        horiztemp[0].coord[0,1] = a * (-PeConstants.PE_PI - false_easting) * scale_factor;
                        horiztemp[0].coord[1,0] = a * PeConstants.PE_HALF_PI * scale_factor;
                        horiztemp[0].coord[1,1] = a * (PeConstants.PE_PI - false_easting) * scale_factor;
                    } 
                    else 
                    {
                        horiztemp = null;
                    }
                }
            } // sphere
            else 
            {
                // With 0.1° spacing, maxp = (int)(3600 + 0.5) + 1 = 3601 vertices.
                double range = 0.1; // degrees
                maxp = (int)(360 / range + 0.5) + 1;
                horiztemp = new PeHorizon[1];
                if (horiztemp != null) 
                {
                    horiztemp[0] = new PeHorizon();
                    horiztemp[0].nump = 1;
                    horiztemp[0].kind = 1;
                    horiztemp[0].inclusive = 1;
                    horiztemp[0].replicate = 0;
                    horiztemp[0].size = maxp;
                    horiztemp[0].coord = new double[horiztemp[0].size,2];
                    if (horiztemp[0].coord != null) 
                    {
                        double increment = PeConstants.PE_RADIANS_PER_DEGREE * range;
                        // convex is reused as the half-ring count (int)(1800 + 0.5) = 1800. Vertex
                        // 0 is the north pole at longitude 0, and vertices 1..1799 step south
                        // along longitude π/4.
                        convex = (int)(180 / range + 0.5);
                        horiztemp[0].coord[0,0] = 0;
                        horiztemp[0].coord[0,1] = PeConstants.PE_HALF_PI;
                        for (i = 1; i < convex; i++) 
                        {
                            delt1 = PeConstants.PE_HALF_PI - i * increment;
                            horiztemp[0].coord[i,0] = PeConstants.PE_QUARTER_PI;
                            horiztemp[0].coord[i,1] = delt1;
                        }
                        // Vertex 1800 is the south pole, and vertices 1801..3599 climb back north
                        // along −π/4, leaving j at 3600.
                        j = convex;
                        horiztemp[0].coord[j,0] = 0;
                        horiztemp[0].coord[j,1] = -PeConstants.PE_HALF_PI;
                        j++;
                        delt1 = -PeConstants.PE_HALF_PI;
                        for (i = 1; i < convex; i++) 
                        {
                            delt1 = -PeConstants.PE_HALF_PI + i * increment;
                            horiztemp[0].coord[j,0] = -PeConstants.PE_QUARTER_PI;
                            horiztemp[0].coord[j,1] = delt1;
                            j++;
                        }
                        // The closing vertex 3600 copies vertex 0, so exactly maxp = 3601 slots
                        // are filled.
                        horiztemp[0].coord[j,0] = horiztemp[0].coord[0,0];
                        horiztemp[0].coord[j,1] = horiztemp[0].coord[0,1];
                        // Sets the central meridian to zero so the traced ±π/4 meridians are
                        // relative to it; the caller's array sees this write because arrays are
                        // passed by reference. The coord array handed to forward is the one
                        // returned in the horizon.
                        parm[2] = 0;
                        convex = PePrjCassini.forward(sph, parm, horiztemp[0].size, horiztemp[0].coord, null, null);
                    } 
                    else 
                    {
                        horiztemp = null;
                    }
                }
            } // spheroid

            return horiztemp;
        }

        /// <summary>
        /// Fills slots 0, 1, 5, 2 and 6 from PeParmList by code and leaves the other slots
        /// untouched. The return value of 5 is the number of slots filled.
        /// </summary>
        internal static int defaults(PeParameter[] parms)
        {
            parms[0] = PeParmList.getParameter(100001);
            parms[1] = PeParmList.getParameter(100002);
            parms[5] = PeParmList.getParameter(100003);
            parms[2] = PeParmList.getParameter(100010);
            parms[6] = PeParmList.getParameter(100021);

            return 5;
        }

        /// <summary>
        /// Fills pcsinfo from the eccentricity in sph[1] and the central meridian in parm[2], and
        /// always returns PE_OK.
        /// </summary>
        internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
        {
            double ecc = sph[1];

            // A sphere reports pole location 2 and the whole world; a spheroid reports location 1
            // and not the whole world.
            if (PeMacros.PE_SPHERE(ecc) == true) 
            {
                pcsinfo.north_pole_location = 2;
                pcsinfo.south_pole_location = 2;
                pcsinfo.is_entire_world = true;
            } 
            else 
            {
                pcsinfo.north_pole_location = 1;
                pcsinfo.south_pole_location = 1;
                pcsinfo.is_entire_world = false;
            }
            pcsinfo.north_pole_geometry = 1;
            pcsinfo.south_pole_geometry = 1;
            pcsinfo.is_horizon_convex_hull = true;
            pcsinfo.is_central_meridian_vertical = true;
            // Converts the radian meridian into the caller's unit; with ang = π/180 and parm[2] =
            // π/2 the result is 90.
            pcsinfo.central_meridian = parm[2] / ang;

            return PeNatives.PE_OK;
        }

        /// <summary>
        /// Returns false only when the clone is null, and in that case xymin and xymax are left
        /// unchanged.
        /// </summary>
        internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
        {
            int npts = 4;
            // prjType is simply the point count, 4, passed to both the transform and the min/max
            // scan.
            int prjType = npts;
            double d;
            double unitFactor;
            double eccentricitySquared;
            double flatness;
            PeAngunit angunit;
            PeProjcs lprojcs;
            bool bret = false;
            double[,] lon_lat_points = new double[npts, 2];

            lprojcs = (PeProjcs)projcs.clone(); // lprojcs.Delete() - should always delete after use (unless its returned)
            if (lprojcs != null) 
            {
                angunit = lprojcs.getGeogcs().getUnit();
                unitFactor = angunit.getUnitFactor();
                flatness = lprojcs.getGeogcs().getDatum().getSpheroid().getFlattening();
                // e² = f(2 − f); with f = 0 this gives 0, which selects the sphere samples.
                eccentricitySquared = flatness * (2 - flatness);
                
                // d is a quarter turn in the geographic unit; with a unit factor of π/180, d = 90.
                d = PeConstants.PE_HALF_PI / unitFactor;

                // Configure cm to a fixed value (lat-lon to xy)
                PeParameter[] ppParameters = lprojcs.getParameters();
                // The meridian is zeroed only on the clone, so the samples are placed relative to
                // a fixed meridian while the caller's projcs keeps its own value.
                if (ppParameters[PeConstants.PE_PARM_CENTRAL_MERIDIAN] != null) 
                {
                    ppParameters[PeConstants.PE_PARM_CENTRAL_MERIDIAN].setValue(0);
                } 
                else 
                {
                    ppParameters[PeConstants.PE_PARM_CENTRAL_MERIDIAN] = PeParameter.fromArgs("CENTRAL_MERIDIAN", 0);
                }

                if (PeMacros.PE_SPHERE(eccentricitySquared) == true) // sphere
                {
                    // The sphere samples are 90, 180 and −90 on the equator, plus 180 nudged south
                    // by 2e-10 radians expressed in the unit.
                    lon_lat_points[0,0] = d;
                    lon_lat_points[0,1] = 0;
                    lon_lat_points[1,0] = d * 2;
                    lon_lat_points[1,1] = 0;
                    lon_lat_points[2,0] = d * -1;
                    lon_lat_points[2,1] = 0;
                    lon_lat_points[3,0] = d * 2;
                    lon_lat_points[3,1] = -2.0E-10 / unitFactor;
                } 
                else // spheroid
                {
                    // The spheroid samples are ±45 on the equator and both poles, matching the
                    // ±π/4 band traced in horizonPCS.
                    lon_lat_points[0,0] = d / 2;
                    lon_lat_points[0,1] = 0;
                    lon_lat_points[1,0] = 0;
                    lon_lat_points[1,1] = d;
                    lon_lat_points[2,0] = d / -2;
                    lon_lat_points[2,1] = 0;
                    lon_lat_points[3,0] = 0;
                    lon_lat_points[3,1] = d * -1;
                }
                PeCSTransformations.geogToProj(lprojcs, prjType, lon_lat_points);

                // The same array passed to geogToProj is then scanned as x/y pairs to give the
                // extent.
                PeMath2.pe_xyminmax_from_coordarray(lon_lat_points, prjType, xymin, xymax);
                bret = true;
                // The clone is released only after the extent has been read from it.
                lprojcs.Delete();
            }

            return bret;
        }
        #endregion
    }
}
