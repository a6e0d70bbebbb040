using System;

namespace ESRI.ArcGIS.PE
{
    internal class PeHznMercator
    {


        internal static PeHorzListEntry vector = new PeHorzListEntry(43004, new PeHorizonFunction(horizonGCS), new PeHorizonFunction(horizonPCS), null, null, new PePCSDefaultsFunction(defaults), new PePCSInfoFunction(pcsinfo), new PePCSMinMaxFunction(pcsminmax));

        internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
        {
            PeHorizon[] horizonArray = null;
            double num = parm[2];
            double num2 = 6.2831853071795862;
            double num3 = 0.017453292519943295;
            double num4 = 0.0;
            double num5 = 0.0;
            double num6 = 0.0;
            int num7 = 0;
            num = PeMath.delta(num);
            // The horizon starts at the meridian opposite the central one (parm[2]). For 0.5 rad
            // that is -π + 0.5 ≈ -2.6416.
            num4 = num > 0.0 ? (-3.1415926535897931 + num) : (3.1415926535897931 + num);
            // If that meridian lies within 2e-7 of 0, replicate is 2; otherwise it is 3. In every
            // case the range spans 2π, pulled in by 2e-7 rad at each end.
            if (PeMacros.PE_ABS(num4) <= 2e-07)
            {
                num5 = num4 + 2e-07;
                num6 = num4 + num2 - 2e-07;
                num7 = 2;
            }
            else
            {
                if (num4 < 0.0)
                {
                    num5 = num4 + 2e-07;
                    num6 = num4 + num2 - 2e-07;
                    num7 = 3;
                }
                else
                {
                    if (num4 > 0.0)
                    {
                        num5 = num4 - num2 + 2e-07;
                        num6 = num4 - 2e-07;
                        num7 = 3;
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
                horizonArray[0].replicate = num7;
                horizonArray[0].size = 2;
                horizonArray[0].coord = new double[horizonArray[0].size, 2];
                if (horizonArray[0].coord != null)
                {
                    horizonArray[0].coord[0, 0] = num5;
                    // Latitude stops one degree short of each pole, because Mercator y becomes
                    // infinite at the poles.
                    horizonArray[0].coord[0, 1] = -1.5707963267948966 + num3;
                    horizonArray[0].coord[1, 0] = num6;
                    horizonArray[0].coord[1, 1] = 1.5707963267948966 - num3;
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
            double num = sph[0];
            double num2 = sph[1];
            double num3 = parm[3];
            double num4 = 0.017453292519943295;
            double num5;
            if (PeMacros.PE_SPHERE(num2))
            {
                num5 = num * System.Math.Cos(num3);
            }
            else
            {
                // Scale along parallel parm[3] is a·cos(parm[3]) on a sphere; w corrects this for
                // the ellipsoid. For a = 6378137 and parm[3] = 0, num5 = a.
                num5 = num * System.Math.Cos(num3) / PeMath.w(num2, num3);
            }
            double num6 = num5 * -3.1415926535897931;
            double num7;
            double num9 = num5 * 3.1415926535897931;
            double num8;
            if (PeMacros.PE_SPHERE(num2))
            {
                // On that sphere, ±89° gives y ≈ ±3.024e7 and x ≈ ±2.0038e7.
                num7 = num5 * System.Math.Log(System.Math.Tan(0.78539816339744828 + (-1.5707963267948966 + num4) / 2.0));
                num8 = num5 * System.Math.Log(System.Math.Tan(0.78539816339744828 + (1.5707963267948966 - num4) / 2.0));
            }
            else
            {
                // On the ellipsoid, y uses the latitude from phi_to_chi in place of the geodetic
                // one.
                double num10 = PeMath.phi_to_chi(num2, -1.5707963267948966 + num4);
                num7 = num5 * System.Math.Log(System.Math.Tan(0.78539816339744828 + num10 / 2.0));
                num10 = PeMath.phi_to_chi(num2, 1.5707963267948966 - num4);
                num8 = num5 * System.Math.Log(System.Math.Tan(0.78539816339744828 + num10 / 2.0));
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
                    // x is pulled in by 1e-6 projected units so it stays inside ±π·num5. This
                    // horizon is not replicated.
                    horizonArray[0].coord[0, 0] = num6 + 1e-06;
                    horizonArray[0].coord[0, 1] = num7;
                    horizonArray[0].coord[1, 0] = num9 - 1e-06;
                    horizonArray[0].coord[1, 1] = num8;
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
            parms[0] = PeParmList.getParameter(100001);
            parms[1] = PeParmList.getParameter(100002);
            parms[2] = PeParmList.getParameter(100010);
            parms[3] = PeParmList.getParameter(100025);
            // This is the number of parameters filled, so parms must hold at least four entries.
            return 4;
        }

        internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
        {
            pcsinfo.north_pole_location = 0;
            pcsinfo.north_pole_geometry = 0;
            pcsinfo.south_pole_location = 0;
            pcsinfo.south_pole_geometry = 0;
            pcsinfo.is_horizon_convex_hull = true;
            pcsinfo.is_central_meridian_vertical = true;
            pcsinfo.is_pannable_rectangle = true;
            // parm[2] is in radians; dividing by ang expresses it in units of ang.
            pcsinfo.central_meridian = parm[2] / ang;
            return 0;
        }

        internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
        {
            int num = 2;
            int num2 = num;
            double num3 = 0.017453292519943295;
            // The result stays false only if cloning fails; xymin and xymax are then left
            // unchanged.
            bool result = false;
            double[,] array = new double[num, 2];
            // A clone is used so that setting the central meridian to 0 leaves the caller's projcs
            // unchanged.
            PeProjcs peProjcs = (PeProjcs)projcs.clone();
            if (peProjcs != null)
            {
                PeAngunit unit = peProjcs.getGeogcs().getUnit();
                double unitFactor = unit.getUnitFactor();
                // Converts radians to the geographic unit. In degrees this gives 89 and 180.
                double num4 = (1.5707963267948966 - num3) / unitFactor;
                double num5 = 3.1415926535897931 / unitFactor;
                PeParameter[] parameters = peProjcs.getParameters();
                if (parameters[2] != null)
                {
                    parameters[2].setValue(0.0);
                }
                else
                {
                    // A missing parameter is created with value 0, so the extent is always centred
                    // on meridian 0.
                    parameters[2] = PeParameter.fromArgs("", 0.0);
                }
                array[0, 0] = -num5;
                array[0, 1] = -num4;
                array[1, 0] = num5;
                array[1, 1] = num4;
                // The corners are projected in place, then reduced to min and max.
                PeCSTransformations.geogToProj(peProjcs, num2, array);
                PeMath2.pe_xyminmax_from_coordarray(array, num2, xymin, xymax);
                result = true;
                peProjcs.Delete();
            }
            return result;
        }

        public PeHznMercator()
        {
        }
    }
}
