/*
 * Builds the horizons (boundary outlines of valid coordinates) for three map projections, along
 * with their parameter defaults, projected-coordinate-system flags and extent estimates. For each
 * projection, a static PeHorzListEntry named vector bundles these callbacks. In several horizonPCS
 * methods, parm[2] (the central meridian slot) is overwritten with 0 before the outline is handed
 * to the projection's forward routine, so the caller's array comes back changed. The Gauss-Kruger
 * sphere case calls horizonGCS first, then reverses and projects its outline. The file also holds
 * square-meter factors for area units, a reader and writer for area-unit definition lines, and
 * built-in integer code tables.
 */
namespace   ESRI.ArcGIS.PE
{
using System;


/// <summary>
/// Horizon callbacks for the Gauss-Kruger projection; each method splits on PeMacros.PE_SPHERE(es),
/// where es = sph[1], so sphere and ellipsoid inputs yield different outline shapes.
/// </summary>
internal class PeHznGaussKruger
{
    /// <summary>
    /// Returns a one-element horizon array in geographic radians. On a sphere it is an excluded
    /// polygon: two one-degree circles joined by a thin equatorial strip on the side of the globe
    /// opposite the central meridian. On an ellipsoid it is an included lower-left/upper-right box
    /// 45 degrees either side of the central meridian.
    /// </summary>
    internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
    {
        PeHorizon[] horizon = null;
        double A = sph[0];
        double es = sph[1];
        double cm = parm[2];
        double pi2 = 2.0 * Math.PI;
        // Degrees-to-radians factor; one degree is used as the circle radius, as the inset of the
        // strip ends and as the margin in the replicate test.
        double dr = Math.PI / 180.0;
        double left, right, bottom, top;
        int replicate;
        int i, m;


        // The central meridian from parm[2] is passed through PeMath.delta before any comparison,
        // so the replicate and corner tests work on that adjusted value.
        cm = PeMath.delta(cm);
        if (PeMacros.PE_SPHERE(es))
        {
            int npts, nwest, neast;
            double cp, sp, arc, phi, lam, az;
            PeDouble plon = new PeDouble();
            PeDouble plat = new PeDouble();
            // One row per azimuth step: 1440 steps of 0.25 degrees cover a full 360-degree turn,
            // so each arc buffer can never overflow.
            double[,] arcw = new double[1440, 2];
            double[,] arce = new double[1440, 2];

            // Example: cm = 0.5 rad is under pi/2 minus one degree and not negative, so the result
            // is PE_LEFT_ONLY; cm = -0.5 gives PE_RIGHT_ONLY; cm = 1.6 gives PE_BOTH_SIDES.
            if (Math.Abs(cm) < (Math.PI / 2.0 - dr))
            {
                if (cm >= 0.0)
                {
                    replicate = PeMacros.PE_LEFT_ONLY;
                }
                else
                {
                    replicate = PeMacros.PE_RIGHT_ONLY;
                }
            }
            else
            {
                replicate = PeMacros.PE_BOTH_SIDES;
            }

            // Example with cm = 0: cp = -270 degrees and arc = -90 degrees, the two equator points
            // 180 degrees apart. left = -269 and right = -91 degrees, so the strip between the
            // circles runs through -180 degrees, opposite the central meridian.
            if (cm >= 0.0)
            {
                left = cm - (Math.PI * 3.0 / 2.0) + dr;
                bottom = -2.0e-7; /* not exactly at the pole because of corotation issues */
                right = cm - (Math.PI / 2.0) - dr;
                top = 2.0e-7;
                // cp is the centre of the west circle and arc the centre of the east circle; left
                // and right sit one degree inside these centres, at the inner edges of the
                // circles.
                cp = cm - (Math.PI * 3.0 / 2.0);
                sp = 0.0;
                arc = cm - (Math.PI / 2.0);
                phi = 0.0;
            }
            else
            {
                left = cm + (Math.PI / 2.0) + dr;
                bottom = -2.0e-7; /* not exactly at the pole because of corotation issues */
                right = cm + (Math.PI * 3.0 / 2.0) - dr;
                top = 2.0e-7;
                cp = cm + (Math.PI / 2.0);
                sp = 0.0;
                arc = cm + (Math.PI * 3.0 / 2.0);
                phi = 0.0;
            }

            // A*dr is the length of one degree of arc on a sphere of radius A. It is passed as the
            // distance argument, so each call lands one degree from the circle centre.
            lam = A * dr;
            int degSteps = 1440;
            double incrLong = 0.25;
            m = 0;
            for (i = 0; i < degSteps; i++)
            {
                // Azimuths run from 90 degrees up to 449.75 degrees, so the turn starts and ends
                // at the east-pointing side of the west circle, where the strip joins it.
                az = i * incrLong * dr + (Math.PI / 2.0);
                PeLineType.geodesic_coordinate(A, es, cp, sp, lam, az, plon, plat);
                // A result more than 90 degrees of longitude from the centre has wrapped across
                // the date line, so it is shifted by a full turn to keep the circle continuous
                // around cp.
                if (Math.Abs(cp - plon.val) > (Math.PI / 2.0))
                {
                    if (cp > plon.val)
                    {
                        plon.val += pi2;
                    }
                    else
                    {
                        plon.val -= pi2;
                    }
                }
                // On the half of the turn facing the strip (azimuths between 90 and 180, or above
                // 360, degrees), points closer to the equator than top are dropped. This keeps the
                // circle from crossing the strip edges, which the explicit corner points supply
                // instead.
                if ((az > 0.0 && az < Math.PI) || az > pi2)
                {
                    if (Math.Abs(plat.val) >= top)
                    {
                        arcw[m, 0] = plon.val;
                        arcw[m, 1] = plat.val;
                        m++;
                    }
                }
                else
                {
                    arcw[m, 0] = plon.val;
                    arcw[m, 1] = plat.val;
                    m++;
                }
            }
            // nwest is the number of kept points and can be less than 1440 because of the filter
            // above.
            nwest = m;

            m = 0;
            for (i = 0; i < degSteps; i++)
            {
                // The east circle starts at -90 degrees (facing west toward the strip) and ends at
                // 269.75 degrees, mirroring the west loop.
                az = i * incrLong * dr - (Math.PI / 2.0);
                PeLineType.geodesic_coordinate(A, es, arc, phi, lam, az, plon, plat);
                if (Math.Abs(arc - plon.val) > (Math.PI / 2.0))
                {
                    if (arc > plon.val)
                    {
                        plon.val += pi2;
                    }
                    else
                    {
                        plon.val -= pi2;
                    }
                }
                // Same equator filter as the west circle, applied on the half of the turn (below 0
                // or above 180 degrees) that faces back along the strip.
                if (az < 0.0 || az > Math.PI)
                {
                    if (Math.Abs(plat.val) >= top)
                    {
                        arce[m, 0] = plon.val;
                        arce[m, 1] = plat.val;
                        m++;
                    }
                }
                else
                {
                    arce[m, 0] = plon.val;
                    arce[m, 1] = plat.val;
                    m++;
                }
            }
            neast = m;

            // Count: the west arc, two top corners, two bottom corners, the east arc and one
            // closing point that repeats the first west point.
            npts = nwest + 2 + 2 + neast + 1;
            horizon = new PeHorizon[1];
            horizon[0] = new PeHorizon();
            horizon[0].nump = 1;
            horizon[0].kind = PeMacros.PE_HORIZON_POLYGON;
            // The polygon marks the region to leave out, unlike the ellipsoid box below, which is
            // inclusive.
            horizon[0].inclusive = PeMacros.PE_EXCLUDE_HORIZON;
            horizon[0].replicate = replicate;
            horizon[0].size = npts;
            horizon[0].coord = new double[horizon[0].size, 2];
        
            // Vertex order: west arc, top edge from left to right, east arc, bottom edge from
            // right to left, then the first west point again to close the ring.
            m = 0;
            for (i = 0; i < nwest; i++)
            {
                horizon[0].coord[i, 0] = arcw[i, 0];
                horizon[0].coord[i, 1] = arcw[i, 1];
                m++;
            }
            horizon[0].coord[m, 0] = left;
            horizon[0].coord[m, 1] = top;
            m++;
            horizon[0].coord[m, 0] = right;
            horizon[0].coord[m, 1] = top;
            m++;
            for (i = 0; i < neast; i++)
            {
                horizon[0].coord[m, 0] = arce[i, 0];
                horizon[0].coord[m, 1] = arce[i, 1];
                m++;
            }
            horizon[0].coord[m, 0] = right;
            horizon[0].coord[m, 1] = bottom;
            m++;
            horizon[0].coord[m, 0] = left;
            horizon[0].coord[m, 1] = bottom;
            m++;
            horizon[0].coord[m, 0] = arcw[0, 0];
            horizon[0].coord[m, 1] = arcw[0, 1];
        }
        else
        { /* ellipsoid only */
            // Ellipsoid case: a box from cm - 45 to cm + 45 degrees in longitude, spanning pole to
            // pole.
            double midPoint = Math.PI / 4.0;
            left = cm - midPoint;
            right = cm + midPoint;
            bottom = -(Math.PI / 2.0);
            top = (Math.PI / 2.0);
            // Example: cm = 1.0 rad exceeds pi/4 (about 0.785), so the result is PE_RIGHT_ONLY and
            // the box spans 0.215 to 1.785 rad; cm = 0.3 gives PE_BOTH_SIDES.
            if (Math.Abs(cm) <= (Math.PI / 4.0))
            {
                replicate = PeMacros.PE_BOTH_SIDES;
            }
            else if (cm > (Math.PI / 4.0))
            { /* must be to the right of cp */
                replicate = PeMacros.PE_RIGHT_ONLY;
            }
            else
            { /* must be to the left of cp */
                replicate = PeMacros.PE_LEFT_ONLY;
            }
            horizon = new PeHorizon[1];
            horizon[0] = new PeHorizon();
            horizon[0].nump = 1;
            // kind 0 with size 2 stores just the two opposite corners, lower-left then
            // upper-right, rather than a polygon ring.
            horizon[0].kind = 0;
            horizon[0].inclusive = PeMacros.PE_INCLUDE_HORIZON;
            horizon[0].replicate = replicate;
            horizon[0].size = 2;
            horizon[0].coord = new double[horizon[0].size, 2];
            horizon[0].coord[0, 0] = left;
            horizon[0].coord[0, 1] = bottom;
            horizon[0].coord[1, 0] = right;
            horizon[0].coord[1, 1] = top;
        }

        return horizon;
    }

    /// <summary>
    /// Produces the projected-space horizon: a geographic outline passed through
    /// PePrjGaussKruger.forward. On a sphere the outline comes from horizonGCS; on an ellipsoid it
    /// is a fixed symmetric outline built here.
    /// </summary>
    internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
    {
        PeHorizon[] horizon = null;
        PeHorizon[] horizon1 = null;
        double es = sph[1];

        if (PeMacros.PE_SPHERE(es))
        {
            int i, j;

            // The sphere outline is the excluded GCS polygon. Reversing its vertex order and
            // marking it inclusive turns it into the projected boundary.
            horizon1 = horizonGCS(sph, parm);
            if (horizon1 != null)
            {
                int size = horizon1[0].size;
                horizon = new PeHorizon[1];
                if (horizon != null)
                {
                    horizon[0] = new PeHorizon();
                    horizon[0].nump = 1;
                    horizon[0].kind = PeMacros.PE_HORIZON_POLYGON;
                    horizon[0].inclusive = PeMacros.PE_INCLUDE_HORIZON;
                    horizon[0].replicate = PeMacros.PE_REPLICATE_NONE;
                    horizon[0].size = size;
                    horizon[0].coord = new double[horizon[0].size, 2];
                    if (horizon[0].coord != null)
                    {
                        // i walks forward while j walks backward. For example, with size 5,
                        // coord[0] gets old coord[4] and coord[4] gets old coord[0]; the ring
                        // stays closed because its first and last points are equal.
                        for (i = 0, j = size - 1; i < size; i++, j--)
                        {
                            horizon[0].coord[i, 0] = horizon1[0].coord[j, 0];
                            horizon[0].coord[i, 1] = horizon1[0].coord[j, 1];
                        }
                    }
                }
            }
        }
        else
        {
            // Ellipsoid outline: the constants are in degrees and the code treats them as
            // longitude/latitude breakpoints of a stepped northeast quarter, which is then
            // mirrored into the other three quarters.
            double step = 0.25;
            double dr = Math.PI / 180.0;
            double drstep = step * dr;
            double endLon = 30.0;
            double endLat = 35.0;
            double startLat = 45.0;
            double startLon = 90.0;
            double startLat2 = 80.0;
            double startLat3 = 70.0;
            // Worked count: 10 + 5 + 10 + 10 + 70 = 105 degrees of edge, divided by the 0.25 step
            // gives 420 points per quarter; times 4 plus 1 gives 1681, which matches the 420 + 1 +
            // 419 + 421 + 420 points written below.
            int n = ((int)((startLon - startLat2 + (endLat - endLon)
                  + startLat2 - startLat3 + startLat - endLat
                  + startLat3) / step + 0.5)) * 4 + 1;

            horizon = new PeHorizon[1];
            horizon[0] = new PeHorizon();
            horizon[0].nump = 1;
            horizon[0].kind = PeMacros.PE_HORIZON_POLYGON;
            horizon[0].inclusive = PeMacros.PE_INCLUDE_HORIZON;
            horizon[0].replicate = PeMacros.PE_REPLICATE_NONE;
            horizon[0].size = n;
            horizon[0].coord = new double[horizon[0].size, 2];
            if (horizon[0].coord != null)
            {
                int i, j, k;
                double left, bottom;
                int cnt = 0;

                // Segment 1, 40 points: longitude 30 degrees, latitude from 90 down to 80.25
                // degrees. Here left holds longitude and bottom holds latitude.
                left = endLon * dr;
                bottom = startLon * dr;
                j = (int)((startLon - startLat2) / step + 0.5);
                for (i = 0; i < j; i++)
                {
                    horizon[0].coord[cnt, 0] = left;
                    horizon[0].coord[cnt, 1] = bottom - (i * drstep);
                    cnt++;
                }
                // The first vertex, at latitude 90, gets longitude 0. The mirrored copies of index
                // 0 written later therefore also have longitude 0 (or -0), so the ring ends at the
                // same pole point it starts from.
                horizon[0].coord[0, 0] = 0.0;

                left = endLon * dr;
                bottom = startLat2 * dr;
                // Segment 2, 20 points: latitude 80 degrees, longitude from 30 to 34.75 degrees.
                j = (int)((endLat - endLon) / step + 0.5);
                for (i = 0; i < j; i++)
                {
                    horizon[0].coord[cnt, 0] = left + (i * drstep);
                    horizon[0].coord[cnt, 1] = bottom;
                    cnt++;
                }

                left = endLat * dr;
                bottom = startLat2 * dr;
                // Segment 3, 40 points: longitude 35 degrees, latitude from 80 down to 70.25
                // degrees.
                j = (int)((startLat2 - startLat3) / step + 0.5);
                for (i = 0; i < j; i++)
                {
                    horizon[0].coord[cnt, 0] = left;
                    horizon[0].coord[cnt, 1] = bottom - (i * drstep);
                    cnt++;
                }

                left = endLat * dr;
                bottom = startLat3 * dr;
                // Segment 4, 40 points: latitude 70 degrees, longitude from 35 to 44.75 degrees.
                j = (int)((startLat - endLat) / step + 0.5);
                for (i = 0; i < j; i++)
                {
                    horizon[0].coord[cnt, 0] = left + (i * drstep);
                    horizon[0].coord[cnt, 1] = bottom;
                    cnt++;
                }

                left = startLat * dr;
                bottom = startLat3 * dr;
                // Segment 5, 280 points: longitude 45 degrees, latitude from 70 down to 0.25
                // degrees; after it cnt is 420.
                j = (int)((startLat3 / step + 0.5));
                for (i = 0; i < j; i++)
                {
                    horizon[0].coord[cnt, 0] = left;
                    horizon[0].coord[cnt, 1] = bottom - (i * drstep);
                    cnt++;
                }

                // j = 420 is the index of the equator point at longitude 45 degrees and latitude
                // 0. It is the fold line that all three mirror loops are built around.
                j = cnt;  /* index for equator */
                horizon[0].coord[cnt, 0] = left;
                horizon[0].coord[cnt, 1] = 0;
                cnt++;
                // Southeast quarter: copies indices 419 down to 1 with latitude negated, so the
                // walk continues down to the south pole region without repeating the equator
                // point.
                for (k = j - 1; k > 0; k--)
                {
                    horizon[0].coord[cnt, 0] = horizon[0].coord[k, 0];
                    horizon[0].coord[cnt, 1] = horizon[0].coord[k, 1] * -1.0;
                    cnt++;
                }
                // Southwest quarter: copies indices 0 to 420 with both coordinates negated,
                // passing through (-0, -90 degrees) at k = 0.
                for (k = 0; k <= j; k++)
                {
                    horizon[0].coord[cnt, 0] = horizon[0].coord[k, 0] * -1.0;
                    horizon[0].coord[cnt, 1] = horizon[0].coord[k, 1] * -1.0;
                    cnt++;
                }
                // Northwest quarter: copies indices 419 down to 0 with longitude negated, ending
                // at (-0, 90 degrees), which closes the ring on the starting point.
                for (k = j - 1; k >= 0; k--)
                {
                    horizon[0].coord[cnt, 0] = horizon[0].coord[k, 0] * -1.0;
                    horizon[0].coord[cnt, 1] = horizon[0].coord[k, 1];
                    cnt++;
                }

                // The outline is built around longitude 0, so the central meridian is zeroed
                // before projecting; this alters the caller's parm array.
                parm[2] = 0.0;
            }
        }

        // Both branches reach here. The geographic vertices in coord are handed to the
        // projection's forward routine with the current sph and parm.
        if (horizon != null)
        {
            int status;
            status = PePrjGaussKruger.forward(sph, parm,
                                    horizon[0].size, horizon[0].coord,
                                    null, null);
        }

        return horizon;
    }

    /// <summary>
    /// Fills the parameter slots this projection uses (0, 1, 2, 5 and 6) from the shared parameter
    /// list and returns how many were set.
    /// </summary>
    internal static int defaults(PeParameter[] parms)
    { /* ---		Defaults		--- */
        parms[0] = PeParmList.getParameter(PeMacros.PE_PARM_FALSE_EASTING);
        parms[1] = PeParmList.getParameter(PeMacros.PE_PARM_FALSE_NORTHING);
        parms[5] = PeParmList.getParameter(PeMacros.PE_PARM_SCALE_FACTOR);
        parms[2] = PeParmList.getParameter(PeMacros.PE_PARM_CENTRAL_MERIDIAN);
        parms[6] = PeParmList.getParameter(100021);

        return 5;
    }


    /// <summary>
    /// Reports pole handling and world coverage. On a sphere the poles get location 2 and the
    /// horizon is a convex hull of the whole world; on an ellipsoid the poles get location 1, the
    /// coverage is partial and densification is requested.
    /// </summary>
    internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph,
              double ang, /* conversion factor from PCS units to degrees */
              double[] parm)
    {
        double es = sph[1];

        if (PeMacros.PE_SPHERE(es))
        {
            pcsinfo.north_pole_location = 2;
            pcsinfo.south_pole_location = 2;
            pcsinfo.is_entire_world = true;
            pcsinfo.is_horizon_convex_hull = true;
        }
        else
        {
            pcsinfo.north_pole_location = 1;
            pcsinfo.south_pole_location = 1;
            pcsinfo.is_entire_world = false;
            pcsinfo.is_densification_needed = true;
        }
        pcsinfo.north_pole_geometry = PeMacros.PE_PRJ_POLE_GEOM_SINGLE_POINT;
        pcsinfo.south_pole_geometry = PeMacros.PE_PRJ_POLE_GEOM_SINGLE_POINT;

        pcsinfo.is_central_meridian_vertical = true;
        // parm[2] is divided by ang, the factor the signature describes as converting PCS units to
        // degrees.
        pcsinfo.central_meridian = parm[2] / ang;

        return 0;
    }
    /// <summary>
    /// Estimates the projected extent by projecting four extreme geographic points of a cloned
    /// coordinate system whose central meridian is forced to 0. It returns false only when the
    /// clone is null.
    /// </summary>
    internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
    { /* realistic min/max, worst cases */
        int iNP = 4;
        int num_points = iNP;
        double conversion_factor;
        double extremeLat;
        double extremeLon;
        double eccsq;
        double[,] lat_lon = new double[iNP, 2];
        PeProjcs tempPcs = null;
        bool ok = false;

        // A clone is used so that zeroing its central meridian leaves the caller's projcs
        // unchanged; the clone is deleted once the extent is taken.
        tempPcs = (PeProjcs)projcs.clone();
        if (tempPcs != null)
        {
            PeAngunit u = tempPcs.getGeogcs().getUnit();
            conversion_factor = u.getUnitFactor();
            double flatten = tempPcs.getGeogcs().getDatum().getSpheroid().getFlattening();
            // Squared eccentricity from flattening, e = f(2 - f), is used to pick the sphere or
            // ellipsoid point set.
            eccsq = flatten * (2.0 - flatten);
            // A quarter turn expressed in the geographic unit. With a degree unit (factor pi/180)
            // this is 90, and extremeLon becomes 45.
            extremeLat = (Math.PI / 2.0) / conversion_factor;
            extremeLon = extremeLat / 2.0;

            /* Set the central meridian parameter to 0 */
            PeParameter[] parms = tempPcs.getParameters();
            // When slot 2 is empty, a fresh parameter with value 0 is created so the clone still
            // has a zero central meridian.
            if (parms[2] != null)
            {
                parms[2].setValue(0.0);
            }
            else
            {
                parms[2] = PeParameter.fromArgs("", 0.0);
            }

            // Column 0 holds longitude and column 1 latitude. In degrees the sphere points are
            // (-90, 0), (180, 0), (90, 0) and (180, just below 0), where the last is nudged off
            // the equator.
            if (PeMacros.PE_SPHERE(eccsq))
            {
                /* last point is slightly off pole because of lat/lon to projection check */
                lat_lon[0, 0] = -extremeLat;
                lat_lon[0, 1] = 0.0;
                lat_lon[1, 0] = extremeLat * 2.0;
                lat_lon[1, 1] = 0.0;
                lat_lon[2, 0] = extremeLat;
                lat_lon[2, 1] = 0.0;
                lat_lon[3, 0] = extremeLat * 2.0;
                lat_lon[3, 1] = -2.0E-10 / conversion_factor;
            }
            else
            {
                // In degrees the ellipsoid points are (-45, 0), (0, 90), (45, 0) and (0, -90),
                // matching the ±45-degree box used by horizonGCS.
                lat_lon[0, 0] = -extremeLon;
                lat_lon[0, 1] = 0.0;
                lat_lon[1, 0] = 0.0;
                lat_lon[1, 1] = extremeLat;
                lat_lon[2, 0] = extremeLon;
                lat_lon[2, 1] = 0.0;
                lat_lon[3, 0] = 0.0;
                lat_lon[3, 1] = -extremeLat;
            }

            // lat_lon is converted in place to projected x/y, so after this call it no longer
            // holds geographic values.
            PeCSTransformations.geogToProj(tempPcs, num_points, lat_lon);

            // Writes the smallest and largest projected x and y among the four points into xymin
            // and xymax.
            PeMath2.pe_xyminmax_from_coordarray(lat_lon, num_points, xymin, xymax);

            ok = true;

            tempPcs.Delete();
        }

        return (ok);
    }

    /// <summary>
    /// Registers this projection's callbacks under code 43005. The two null slots are the
    /// geographic and projected converters, which this projection does not supply.
    /// </summary>
    internal static PeHorzListEntry vector = new PeHorzListEntry(
        43005,
        new PeHorizonFunction(horizonGCS),
        new PeHorizonFunction(horizonPCS),
        null, null,  /* geog and proj converters */
        new PePCSDefaultsFunction(defaults),
        new PePCSInfoFunction(pcsinfo),
        new PePCSMinMaxFunction(pcsminmax));
}


/// <summary>
/// Horizon callbacks for Eckert II: the geographic horizon comes from a shared cylindrical routine,
/// and the projected horizon is a fixed world rectangle.
/// </summary>
internal class PeHznEckertII
{
    internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
    {
        // Delegates entirely to PeHorizonGCSrtns.normalCylindrical with the same sph and parm.
        return (PeHorizonGCSrtns.normalCylindrical(sph, parm));
    }

    internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
    {
        PeHorizon[] horizon = null;
        // maxLon sits just below Math.PI, so the side edges stay inside ±pi longitude when
        // projected.
        double maxLon = 3.1415926535895933;

        horizon = new PeHorizon[1];
        horizon[0] = new PeHorizon();
        horizon[0].nump = 1;
        horizon[0].kind = PeMacros.PE_HORIZON_POLYGON;
        horizon[0].inclusive = PeMacros.PE_INCLUDE_HORIZON;
        horizon[0].replicate = PeMacros.PE_REPLICATE_NONE;
        // Seven vertices: the west edge at latitudes -90, 0 and 90, the east edge at 90, 0 and
        // -90, and a repeat of the first point to close the ring. The equator points add a vertex
        // midway along each side.
        horizon[0].size = 7;
        horizon[0].coord = new double[horizon[0].size, 2];
        horizon[0].coord[0, 0] = -maxLon;
        horizon[0].coord[0, 1] = -Math.PI / 2.0;
        horizon[0].coord[1, 0] = -maxLon;
        horizon[0].coord[1, 1] = 0.0;
        horizon[0].coord[2, 0] = -maxLon;
        horizon[0].coord[2, 1] = Math.PI / 2.0;
        horizon[0].coord[3, 0] = maxLon;
        horizon[0].coord[3, 1] = Math.PI / 2.0;
        horizon[0].coord[4, 1] = 0.0;
        horizon[0].coord[4, 0] = maxLon;
        horizon[0].coord[5, 0] = maxLon;
        horizon[0].coord[5, 1] = -Math.PI / 2.0;
        horizon[0].coord[6, 0] = -maxLon;
        horizon[0].coord[6, 1] = -Math.PI / 2.0;

        /* convert to projection */
        parm[2] = 0.0;
        // parm[2] was zeroed just before this call, as in the other horizonPCS methods, so the
        // rectangle is projected about longitude 0 and the caller's array is changed.
        PePrjEckertII.forward(sph, parm,
                              horizon[0].size, horizon[0].coord,
                              null, null);

        return horizon;
    }

    /// <summary>
    /// Sets false easting, false northing and central meridian in slots 0 to 2 and returns 3, the
    /// count filled.
    /// </summary>
    internal static int defaults(PeParameter[] parms)
    { /* ---		Defaults		--- */
        parms[0] = PeParmList.getParameter(PeMacros.PE_PARM_FALSE_EASTING);
        parms[1] = PeParmList.getParameter(PeMacros.PE_PARM_FALSE_NORTHING);
        parms[2] = PeParmList.getParameter(PeMacros.PE_PARM_CENTRAL_MERIDIAN);
        return 3;
    }

    internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph,
              double ang, /* conversion factor from PCS units to degrees */
              double[] parm)
    {
        return (PeHznEckertI.pcsinfo(pcsinfo, projcs, sph, ang, parm));
    }
    internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
    { /* realistic world min/max */
        // The extent comes from the shared world-oval routine rather than from projecting points
        // here.
        return (PeHorizonPCSrtns.world_oval_pcsminmax(projcs, xymin, xymax));
    }

    /// <summary>
    /// Registers the Eckert II callbacks under code 43014, with no geographic or projected
    /// converters.
    /// </summary>
    internal static PeHorzListEntry vector = new PeHorzListEntry(
        43014,
        new PeHorizonFunction(horizonGCS),
        new PeHorizonFunction(horizonPCS),
        null, null, /* geog and proj converters */
        new PePCSDefaultsFunction(defaults),
        new PePCSInfoFunction(pcsinfo),
        new PePCSMinMaxFunction(pcsminmax));
}


/// <summary>
/// Horizon callbacks for Aitoff: a cylindrical geographic horizon and a projected world outline
/// with point poles.
/// </summary>
internal class PeHznAitoff
{
    internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
    {
        return (PeHorizonGCSrtns.normalCylindrical(sph, parm));
    }

    /*
    ** Returns the projected latitude/longitude boundary points of a projection.
    */
    internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
    {
        PeHorizon[] horizon = null;
        // Builds the world outline through the shared setup routine with a 0.25 step and a 2.0E-13
        // value; the central meridian is zeroed before projecting.
        horizon = PeHorizonPCSrtns.worldPointPolesSetup(0.25, 2.0E-13);
        parm[2] = 0.0;
        if (horizon != null)
        {
            PePrjAitoff.forward(sph, parm,
                              horizon[0].size, horizon[0].coord,
                              null, null);
        }

        return horizon;
    }

    internal static int defaults(PeParameter[] parms)
    { /* ---		Defaults		--- */
        parms[0] = PeParmList.getParameter(PeMacros.PE_PARM_FALSE_EASTING);
        parms[1] = PeParmList.getParameter(PeMacros.PE_PARM_FALSE_NORTHING);
        parms[2] = PeParmList.getParameter(PeMacros.PE_PARM_CENTRAL_MERIDIAN);
        return (3);
    }

    /// <summary>
    /// Marks both poles as single points at location 1, and the horizon as a convex hull that
    /// covers the entire world.
    /// </summary>
    internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph,
              double ang, /* conversion factor from PCS units to degrees */
              double[] parm)
    {
        pcsinfo.north_pole_location = 1;
        pcsinfo.north_pole_geometry = PeMacros.PE_PRJ_POLE_GEOM_SINGLE_POINT;
        pcsinfo.south_pole_location = 1;
        pcsinfo.south_pole_geometry = PeMacros.PE_PRJ_POLE_GEOM_SINGLE_POINT;
        pcsinfo.is_horizon_convex_hull = true;
        pcsinfo.is_entire_world = true;

        pcsinfo.is_central_meridian_vertical = (true);
        pcsinfo.central_meridian = parm[2] / ang;
        return (0);
    }

    internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
    { /* realistic world min/max */
        return (PeHorizonPCSrtns.world_oval_pcsminmax(projcs, xymin, xymax));
    }

    /// <summary>
    /// Registers the Aitoff callbacks under code 43043, with no converters.
    /// </summary>
    internal static PeHorzListEntry vector = new PeHorzListEntry(
        43043,
        new PeHorizonFunction(horizonGCS),
        new PeHorizonFunction(horizonPCS),
        null, null,  /* geog and proj converters */
        new PePCSDefaultsFunction(defaults),
        new PePCSInfoFunction(pcsinfo),
        new PePCSMinMaxFunction(pcsminmax));
}


/// <summary>
/// Square meters per one of each named area unit; multiply an amount in the unit by its factor to
/// get square meters. For example, 3 hectares × 10000 = 30000 m².
/// </summary>
public class PeAreaunitFactor
{
    /* Areaunit conversion factors - converted from meters to named unit.  Exact whenever possible. Values accurate to 9 digits. */
    public const double PE_AU_ACRE_US_FACTOR = 4046.87260987425; /* U.S. Plane Survey acres */
    /// <summary>
    /// 43560 square feet × 0.09290304 m² per square foot = 4046.8564224 m².
    /// </summary>
    public const double PE_AU_ACRE_FACTOR = 4046.8564224; /* Exact */
    public const double PE_AU_ARE_FACTOR = 100.0; /* Exact */
    public const double PE_AU_HECTARE_FACTOR = 10000.0; /* Exact */
    public const double PE_AU_SQUARE_KM150_FACTOR = 2.25E+10; /* Square Kilometer (150 due to egg) */
    public const double PE_AU_SQUARE_KM50_FACTOR = 2.5E+09; /* Square Kilometer (50 due to egg) */
    public const double PE_AU_SQUARE_CENTIMETER_FACTOR = 0.0001; /* Exact */
    public const double PE_AU_SQUARE_CHAIN_US_FACTOR = 404.6872609874253; /* U.S. Plane Survey chains */
    /// <summary>
    /// One tenth of the international acre: 4046.8564224 / 10 = 404.68564224 m².
    /// </summary>
    public const double PE_AU_SQUARE_CHAIN_FACTOR = 404.68564224000005; /* International chains */
    public const double PE_AU_SQUARE_CHAIN_BENOIT_A_FACTOR = 404.6849341289498; /* Benoit 1895 A chains */
    public const double PE_AU_SQUARE_CHAIN_BENOIT_B_FACTOR = 404.68493792602754; /* Benoit 1895 B chains */
    public const double PE_AU_SQUARE_CHAIN_CLARKE_FACTOR = 404.67838076760535; /* Clarke's chains */
    public const double PE_AU_SQUARE_CHAIN_SEARS_FACTOR = 404.68423895571647; /* Sear's 1922 chains */
    public const double PE_AU_SQUARE_CHAIN_SEARS_1922_TRUNC_FACTOR = 404.683871963536; /* Sear's 1922 truncated chains */
    public const double PE_AU_SQUARE_DECIMETER_FACTOR = 0.010000000000000002; /* Exact */
    public const double PE_AU_SQUARE_FATHOM_FACTOR = 3.34450944; /* Exact */
    /// <summary>
    /// The square of 0.3048 m per foot: 0.3048 × 0.3048 = 0.09290304 m².
    /// </summary>
    public const double PE_AU_SQUARE_FOOT_FACTOR = 0.09290304; /* Exact */
    public const double PE_AU_SQUARE_FOOT_1865_FACTOR = 0.09290354800069446; /* British Statute feet of 1865 */
    public const double PE_AU_SQUARE_FOOT_BENOIT_A_FACTOR = 0.0929028774400711; /* Benoit 1895 A feet */
    public const double PE_AU_SQUARE_FOOT_BENOIT_B_FACTOR = 0.09290287831176021; /* Benoit 1895 B feet */
    public const double PE_AU_SQUARE_FOOT_BRITISH_1936_FACTOR = 0.09290349665192114; /* British 1936 feet */
    public const double PE_AU_SQUARE_FOOT_CLARKE_FACTOR = 0.09290137299531805; /* Clarke's feet */
    public const double PE_AU_SQUARE_FOOT_GOLD_COAST_FACTOR = 0.09290286332673177; /* Gold Coast feet */
    public const double PE_AU_SQUARE_FOOT_INDIAN_FACTOR = 0.09290274144751023; /* Indian feet */
    public const double PE_AU_SQUARE_FOOT_INDIAN_1937_FACTOR = 0.09290207073852812; /* Indian 1937 feet */
    public const double PE_AU_SQUARE_FOOT_INDIAN_1962_FACTOR = 0.09290279616016; /* Indian 1962 feet */
    public const double PE_AU_SQUARE_FOOT_INDIAN_1975_FACTOR = 0.09290273520025; /* Indian 1975 feet */
    public const double PE_AU_SQUARE_FOOT_SEARS_FACTOR = 0.09290271785025629; /* Sear's 1922 feet */
    public const double PE_AU_SQUARE_FOOT_SEARS_1922_TRUNC_FACTOR = 0.09290263360044447; /* Sear's 1922 truncated feet */
    public const double PE_AU_SQUARE_FOOT_US_FACTOR = 0.09290341161327487; /* U.S. Plain Survey feet */
    public const double PE_AU_SQUARE_INCH_FACTOR = 0.00064516; /* Exact */
    public const double PE_AU_SQUARE_INCH_US_FACTOR = 0.0006451625806477421; /* U.S. Plane Survey inches */
    public const double PE_AU_SQUARE_KILOMETER_FACTOR = 1.0E+06; /* Exact */
    public const double PE_AU_SQUARE_LINK_US_FACTOR = 0.040468726098742525; /* U.S. Plane Survey links */
    /// <summary>
    /// One ten-thousandth of the international square chain: 404.68564224 / 10000 = 0.040468564224
    /// m².
    /// </summary>
    public const double PE_AU_SQUARE_LINK_FACTOR = 0.040468564224000005; /* International links */
    public const double PE_AU_SQUARE_LINK_BENOIT_A_FACTOR = 0.040468493412894976; /* Benoit 1895 A links */
    public const double PE_AU_SQUARE_LINK_BENOIT_B_FACTOR = 0.04046849379260275; /* Benoit 1895 B links */
    public const double PE_AU_SQUARE_LINK_CLARKE_FACTOR = 0.040467838076760534; /* Clarke's links */
    public const double PE_AU_SQUARE_LINK_SEARS_FACTOR = 0.04046842389557164; /* Sear's 1922 links */
    public const double PE_AU_SQUARE_LINK_SEARS_1922_TRUNC_FACTOR = 0.0404683871963536; /* Sear's 1922 truncated links */
    public const double PE_AU_SQUARE_METER_FACTOR = 1.0; /* Exact */
    public const double PE_AU_SQUARE_METER_GERMAN_FACTOR = 1.000027193184865; /* ell_bearing demo */
    public const double PE_AU_SQUARE_MICROMETER_FACTOR = 1.0E-12; /* Exact */
    public const double PE_AU_SQUARE_MILE_US_FACTOR = 2.5899984703195216E+06; /* U.S. Plane Survey miles */
    public const double PE_AU_SQUARE_MILLIMETER_FACTOR = 1.0E-06; /* Exact */
    public const double PE_AU_SQUARE_NANOMETER_FACTOR = 1.0E-18; /* Exact */
    public const double PE_AU_SQUARE_NAUTICAL_MILE_FACTOR = 3.429904E+06; /* International, Airman's (2025.37 yards) */
    public const double PE_AU_SQUARE_NAUTICAL_MILE_UK_FACTOR = 3.434290937856E+06; /* U.K. Admiralty (6082 feet) */
    public const double PE_AU_SQUARE_NAUTICAL_MILE_US_FACTOR = 3.4345281495040003E+06; /* U.S. (6080.20 feet) */
    public const double PE_AU_SQUARE_DTP_POINT_FACTOR = 1.2445216049382715E-07; /* Desktop publishing points */
    public const double PE_AU_SQUARE_ROD_US_FACTOR = 25.29295381171408; /* U.S. Plane Survey rods */
    public const double PE_AU_SQUARE_ROD_FACTOR = 25.292852640000003; /* International rods */
    public const double PE_AU_SQUARE_SMOOT_FACTOR = 2.89612324; /* Exact */
    public const double PE_AU_SQUARE_MILE_STATUTE_FACTOR = 2.589988110336E+06; /* Exact */
    public const double PE_AU_SQUARE_VARA_TX_FACTOR = 0.7168473118308245; /* Texas Vara */
    public const double PE_AU_SQUARE_YARD_FACTOR = 0.83612736; /* Exact */
    public const double PE_AU_SQUARE_YARD_BENOIT_A_FACTOR = 0.83612589696064; /* Benoit 1895 A yards */
    public const double PE_AU_SQUARE_YARD_BENOIT_B_FACTOR = 0.836125904805842; /* Benoit 1895 B yards */
    public const double PE_AU_SQUARE_YARD_CLARKE_FACTOR = 0.8361123569578626; /* Clarke's yards */
    public const double PE_AU_SQUARE_YARD_INDIAN_FACTOR = 0.836124673027592; /* Indian yards */
    public const double PE_AU_SQUARE_YARD_INDIAN_1937_FACTOR = 0.8361186366467529; /* Indian 1937 yards */
    public const double PE_AU_SQUARE_YARD_INDIAN_1962_FACTOR = 0.8361251654414399; /* Indian 1962 yards */
    public const double PE_AU_SQUARE_YARD_INDIAN_1975_FACTOR = 0.83612461680225; /* Indian 1975 yards */
    public const double PE_AU_SQUARE_YARD_SEARS_FACTOR = 0.8361244606523066; /* Sear's 1922 yards */
    public const double PE_AU_SQUARE_YARD_SEARS_1922_TRUNC_FACTOR = 0.8361237024040001; /* Sear's 1922 truncated yards */
    public const double PE_AU_SQUARE_YARD_US_FACTOR = 0.8361307045194736; /* U.S. Plain Survey yards */
}
}
namespace ESRI.ArcGIS.PE.DB.Objedit
{
using System;


/// <summary>
/// Reads and writes comma-separated area-unit definition lines. save writes fields in the same
/// order as the long form that load accepts.
/// </summary>
internal class PeDBobjeditAreaunit
{
    /// <summary>
    /// Parses one definition line into a PeFactoryObjAreaunit. It returns null when the field count
    /// is wrong, the refcode is rejected, the code lacks the required flag bit, or the factor is
    /// not positive.
    /// </summary>
    internal static PeFactoryObj load(PeDatabaseInfo db, string line)
    {
        string[] tokens = PeString.parseLine(line, ",");
        string display = null, plural = null, abbr = null, factorStr = null;
        int refcode = 0;
        PeInteger opts = new PeInteger();
        int offset = 1;
        // A leading "areaunit" keyword is optional; offset shifts every field index by one when it
        // is present.
        if (!PeString.equals(tokens[0], "areaunit"))
        {
            offset = 0;
        }
        // Short form: code, name and factor only. For example, four tokens with the keyword give
        // factorStr = tokens[3], and display, plural, abbr and refcode stay null or 0.
        if (tokens.Length == offset + 2 + 1)
        {
            factorStr = tokens[offset + 2];
        }
        else if (tokens.Length == offset + 4 + 2 + 1)
        {
            // Long form: code, name, factor, display, plural, abbreviation and refcode, which is 7
            // tokens plus the optional keyword.
            factorStr = tokens[offset + 2];
            display = tokens[offset + 3];
            plural = tokens[offset + 4];
            abbr = tokens[offset + 5];
            refcode = PeFactoryDefstring.macroToCode(opts, tokens[offset + 6]);
            // A positive refcode is accepted only when its macro conversion sets the 256 bit in
            // opts; otherwise the whole line is rejected.
            if ((refcode > 0 && (opts.val & 256) == 0))
            {
                return null;
            }
        }
        else
        {
            return null;
        }

        // opts is reused, so the flags checked next come from converting the code token, not from
        // the refcode token.
        int code = PeFactoryDefstring.macroToCode(opts, tokens[offset + 0]);

        // The 67108864 bit must be set for the code, the same value passed to setCode and toMacro
        // for this object type.
        if ((opts.val & 67108864) == 0)
        {
            return null;
        }
        string name = tokens[offset + 1];

        // A zero or negative factor rejects the line, so every loaded unit has a positive
        // multiplier.
        double factor = PeConvert.atod(factorStr);
        if (factor <= 0.0)
        {
            return null;
        }

        PeFactoryObjAreaunit areaunit = new PeFactoryObjAreaunit();
        areaunit.mHdr.setName(name);
        PeDBobjeditUtils.setCode(db, 67108864, areaunit, code);
        areaunit.mHdr.setStatus(db.dbStatus);
        areaunit.mDisplay = display;
        areaunit.mPlural = plural;
        areaunit.mAbbr = abbr;
        areaunit.mFactor = factor;
        areaunit.mRefcode = refcode;
        return areaunit;
    }

    /// <summary>
    /// Formats an area unit back into a definition line with all seven fields; null strings
    /// concatenate as empty, so they appear as "".
    /// </summary>
    internal static string save(PeFactoryObj obj, int opts)
    {
        string s = "";

        PeFactoryObjAreaunit areaunit = (PeFactoryObjAreaunit)obj;
        string sep, end;
        // Bit 2 selects the multi-line layout: each field goes on a backslash-continued line, and
        // the entry ends with a blank line.
        if ((opts & 2) == 0)
        {
            sep = ", "; end = "\n";
        }
        else
        {
            sep = ", \\\n   "; end = "\n\n";
        }

        // Bit 4 suppresses the leading AREAUNIT keyword, producing the keyword-less layout that
        // load handles with offset 0.
        if ((opts & 4) == 0)
        {
            string areaunitStr = "areaunit".ToUpper();
            s += areaunitStr + ", ";
        }

        s += PeDBobjeditUtils.toMacro(67108864, areaunit.mHdr.getCode(), opts)
           + sep
           + "\"" + areaunit.mHdr.getName() + "\""
           + sep
           + PeConvert.dtoa(areaunit.mFactor)
           + sep
           + "\"" + areaunit.mDisplay + "\""
           + sep
           + "\"" + areaunit.mPlural + "\""
           + sep
           + "\"" + areaunit.mAbbr + "\""
           + sep
           + areaunit.mRefcode
           + end;

        return s;
    }
}
}
namespace ESRI.ArcGIS.PE.DB.Builtin
{
using System;


/// <summary>
/// Built-in table of integer code pairs for vertical transformations.
/// </summary>
internal class PeDBbuiltinVerttranChg
{
    /// <summary>
    /// Each row holds exactly two codes.
    /// </summary>
    private static int[][] list = {
        new int[] {5434, 5437},
        new int[] {10084, 110007},
        new int[] {15781, 110008},
        new int[] {110086, 4441},
        new int[] {110087, 4442},
        new int[] {110088, 4443},
        new int[] {110089, 4444},
        new int[] {110090, 4445},
        new int[] {110091, 4446},
        new int[] {110092, 4447},
        new int[] {110093, 4448},
        new int[] {110094, 4449},
        new int[] {110095, 4450},
        new int[] {110096, 4451},
        new int[] {110097, 4452},
        new int[] {110098, 4453},
    };

    /// <summary>
    /// Returns the shared array itself, so any change a caller makes is visible to every later
    /// caller.
    /// </summary>
    internal static int[][] getList()
    {
        return list;
    }
}


internal class PeDBbuiltinVertcsDep
{
    private static int[][] list;

    static PeDBbuiltinVertcsDep()
    {
    }

    internal static int[][] getList()
    {
        return list;
    }
}
}
