/*
 * Describes the valid region (horizon) of a Mercator-style projection and its related metadata,
 * gathered into one table entry. The geographic horizon is a single rectangle two pi wide in
 * longitude, placed around the meridian opposite parm[2] and stopping one degree short of each
 * pole. The projected horizon maps those latitude limits through y = k·ln tan(pi/4 + lat/2), with
 * k taken from sph[0], sph[1] and parm[3]. pcsminmax works out the projected extent by projecting
 * two corner points on a clone of the coordinate system. defaults and pcsinfo supply the parameter
 * list and flags about shape and poles.
 */
using System;

namespace ESRI.ArcGIS.PE
{
    internal class PeHznMercator
    {


        /// <summary>
        /// Registers the five callbacks under id 43004; the two null slots are left unfilled for
        /// this projection.
        /// </summary>
        internal static PeHorzListEntry vector = new PeHorzListEntry(43004, new PeHorizonFunction(horizonGCS), new PeHorizonFunction(horizonPCS), null, null, new PePCSDefaultsFunction(defaults), new PePCSInfoFunction(pcsinfo), new PePCSMinMaxFunction(pcsminmax));

        internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
        {
            PeHorizon[] horizonArray = null;
            double centralMeridian = parm[2];
            double twoPi = 6.2831853071795862;
            double oneDegree = 0.017453292519943295;
            double oppositeMeridian = 0.0;
            double startLongitude = 0.0;
            double endLongitude = 0.0;
            int replicate = 0;
            // Every value below is in radians; twoPi and oneDegree are 2·pi and pi/180.
            centralMeridian = PeMath.delta(centralMeridian);
            // The meridian opposite the centre is the seam the rectangle is cut at. For example,
            // if delta leaves 0, the result is pi; if it leaves pi/2, the result is -pi/2.
            oppositeMeridian = centralMeridian > 0.0 ? (-3.1415926535897931 + centralMeridian) : (3.1415926535897931 + centralMeridian);
            // This branch is taken when the seam falls within 2e-7 of 0, that is, when the centre
            // sits at ±pi.
            if (PeMacros.PE_ABS(oppositeMeridian) <= 2e-07)
            {
                startLongitude = oppositeMeridian + 2e-07;
                endLongitude = oppositeMeridian + twoPi - 2e-07;
                replicate = 2;
            }
            else
            {
                // A negative seam makes the span run east from it. For a seam of -pi/2, the span
                // runs from -pi/2+2e-7 to 3pi/2-2e-7.
                if (oppositeMeridian < 0.0)
                {
                    startLongitude = oppositeMeridian + 2e-07;
                    endLongitude = oppositeMeridian + twoPi - 2e-07;
                    replicate = 3;
                }
                else
                {
                    // A positive seam makes the span run west to it. For a seam of pi, the span
                    // runs from -pi+2e-7 to pi-2e-7.
                    if (oppositeMeridian > 0.0)
                    {
                        startLongitude = oppositeMeridian - twoPi + 2e-07;
                        endLongitude = oppositeMeridian - 2e-07;
                        replicate = 3;
                    }
                }
            }
            horizonArray = new PeHorizon[]
            {
                new PeHorizon()
            };
            if (horizonArray != null)
            {
                horizonArray[0].nump = 1;
                horizonArray[0].kind = 0;
                horizonArray[0].inclusive = 1;
                horizonArray[0].replicate = replicate;
                horizonArray[0].size = 2;
                // The two rows are the south-west and north-east corners, each stored as
                // (longitude, latitude).
                horizonArray[0].coord = new double[horizonArray[0].size, 2];
                if (horizonArray[0].coord != null)
                {
                    horizonArray[0].coord[0, 0] = startLongitude;
                    // The latitude limits are ±89 degrees, because Mercator y grows without bound
                    // at the poles.
                    horizonArray[0].coord[0, 1] = -1.5707963267948966 + oneDegree;
                    horizonArray[0].coord[1, 0] = endLongitude;
                    horizonArray[0].coord[1, 1] = 1.5707963267948966 - oneDegree;
                }
                else
                {
                    horizonArray = null;
                }
            }
            return horizonArray;
        }

        internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
        {
            PeHorizon[] horizonArray = null;
            double semimajor = sph[0];
            double eSquared = sph[1];
            double standardParallel = parm[3];
            double oneDegree = 0.017453292519943295;
            double scaledAxis;
            // PE_SPHERE on sph[1] selects the spherical formulas. The other branch corrects for
            // the ellipsoid.
            if (PeMacros.PE_SPHERE(eSquared))
            {
                scaledAxis = semimajor * System.Math.Cos(standardParallel);
            }
            else
            {
                // Scale along parallel parm[3] is a·cos(parm[3]) on a sphere; w corrects this for
                // the ellipsoid. For a = 6378137 and parm[3] = 0, scaledAxis = a.
                scaledAxis = semimajor * System.Math.Cos(standardParallel) / PeMath.w(eSquared, standardParallel);
            }
            // The x limits are ±pi·scaledAxis. For a = 6378137 and parm[3] = 0, they come to about
            // ±20037508.34.
            double xMin = scaledAxis * -3.1415926535897931;
            double yMin;
            double xMax = scaledAxis * 3.1415926535897931;
            double yMax;
            if (PeMacros.PE_SPHERE(eSquared))
            {
                // On a sphere the y limit at 89 degrees is a·ln tan(89.5 degrees), about 30.24
                // million units when a = 6378137.
                yMin = scaledAxis * System.Math.Log(System.Math.Tan(0.78539816339744828 + (-1.5707963267948966 + oneDegree) / 2.0));
                yMax = scaledAxis * System.Math.Log(System.Math.Tan(0.78539816339744828 + (1.5707963267948966 - oneDegree) / 2.0));
            }
            else
            {
                // On the ellipsoid, each latitude limit goes through phi_to_chi before the same
                // log-tan formula is applied.
                double conformalLatitude = PeMath.phi_to_chi(eSquared, -1.5707963267948966 + oneDegree);
                yMin = scaledAxis * System.Math.Log(System.Math.Tan(0.78539816339744828 + conformalLatitude / 2.0));
                conformalLatitude = PeMath.phi_to_chi(eSquared, 1.5707963267948966 - oneDegree);
                yMax = scaledAxis * System.Math.Log(System.Math.Tan(0.78539816339744828 + conformalLatitude / 2.0));
            }
            horizonArray = new PeHorizon[]
            {
                new PeHorizon()
            };
            if (horizonArray != null)
            {
                horizonArray[0].nump = 1;
                horizonArray[0].kind = 0;
                horizonArray[0].inclusive = 1;
                horizonArray[0].replicate = 0;
                horizonArray[0].size = 2;
                horizonArray[0].coord = new double[horizonArray[0].size, 2];
                if (horizonArray[0].coord != null)
                {
                    // x is pulled in by 1e-6 projected units so it stays inside ±π·scaledAxis. This
                    // horizon is not replicated.
                    horizonArray[0].coord[0, 0] = xMin + 1e-06;
                    horizonArray[0].coord[0, 1] = yMin;
                    horizonArray[0].coord[1, 0] = xMax - 1e-06;
                    horizonArray[0].coord[1, 1] = yMax;
                }
                else
                {
                    horizonArray = null;
                }
            }
            return horizonArray;
        }

        internal static int defaults(PeParameter[] parms)
        {
            // Fills the first four slots and returns that count. The caller's array must hold at
            // least four entries.
            parms[0] = PeParmList.getParameter(100001);
            parms[1] = PeParmList.getParameter(100002);
            parms[2] = PeParmList.getParameter(100010);
            parms[3] = PeParmList.getParameter(100025);
            return 4;
        }

        internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
        {
            // All four pole fields are set to 0. The horizon is reported as a convex, pannable
            // rectangle with a vertical central meridian.
            pcsinfo.north_pole_location = 0;
            pcsinfo.north_pole_geometry = 0;
            pcsinfo.south_pole_location = 0;
            pcsinfo.south_pole_geometry = 0;
            pcsinfo.is_horizon_convex_hull = true;
            pcsinfo.is_central_meridian_vertical = true;
            pcsinfo.is_pannable_rectangle = true;
            // parm[2] is in radians, and dividing by ang converts it to the angular unit. For
            // example, 0.5236 / 0.0174533 gives 30.
            pcsinfo.central_meridian = parm[2] / ang;
            return 0;
        }

        internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
        {
            int pointCount = 2;
            double oneDegree = 0.017453292519943295;
            bool result = false;
            double[,] corners = new double[pointCount, 2];
            PeProjcs peProjcs = (PeProjcs)projcs.clone();
            if (peProjcs != null)
            {
                PeAngunit unit = peProjcs.getGeogcs().getUnit();
                double unitFactor = unit.getUnitFactor();
                // The limits are expressed in the geographic unit. With degrees (a factor of about
                // 0.0174533), they come to 89 and 180.
                double maxLatitude = (1.5707963267948966 - oneDegree) / unitFactor;
                double maxLongitude = 3.1415926535897931 / unitFactor;
                PeParameter[] parameters = peProjcs.getParameters();
                // The central meridian is set to 0 on peProjcs, the object clone() returned. This
                // keeps the ±pi corners symmetric, so the extent does not depend on the central
                // meridian.
                if (parameters[2] != null)
                {
                    parameters[2].setValue(0.0);
                }
                else
                {
                    // When no parameter is present, an unnamed one with value 0 is created in its
                    // place.
                    parameters[2] = PeParameter.fromArgs("", 0.0);
                }
                corners[0, 0] = -maxLongitude;
                corners[0, 1] = -maxLatitude;
                corners[1, 0] = maxLongitude;
                corners[1, 1] = maxLatitude;
                // geogToProj overwrites corners in place with projected x and y. The bounding box
                // of those values is then written to xymin and xymax.
                PeCSTransformations.geogToProj(peProjcs, pointCount, corners);
                PeMath2.pe_xyminmax_from_coordarray(corners, pointCount, xymin, xymax);
                result = true;
                // The clone is deleted after use, and the projcs that was passed in is never
                // changed.
                peProjcs.Delete();
            }
            return result;
        }

        public PeHznMercator()
        {
        }
    }
}
