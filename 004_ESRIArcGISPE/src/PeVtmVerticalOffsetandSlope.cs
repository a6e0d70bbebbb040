/*
 * Applies a vertical offset-and-slope change to heights. Each height in h is moved by a constant
 * offset plus tilts proportional to the point's latitude and longitude distance from (parm[6],
 * parm[2]). forward and inverse both call transform, with direction 0 or 1. coord is only read,
 * and defaults names the five parameter slots that transform reads.
 */
using System;

namespace ESRI.ArcGIS.PE
{
    class PeVtmVerticalOffsetandSlope
    {
        static int transform(double[] sph, double unit_factor, double longitude, double axis1_direction, double axis2_direction, double[] parm, string dataset_name, int[] iconst, float[] fconst, double[] dconst, int transform_direction, int n, double[,] coord, double[] h)
        {
            double semi_major, semi_minor;
            double offset, scale_diff, delta_phi, lat0, lon0;
            double m_lon0, m_lat0;
            double lon, lat, delta_lon, delta_lat;
            int count = 0;
            int idx;

            semi_major = sph[0];
            semi_minor = sph[1];
            offset = parm[0];
            scale_diff = parm[13];
            delta_phi = parm[14];
            lat0 = parm[6];
            lon0 = parm[2];
            // m_lon0 and m_lat0 are both computed from lat0; the loop multiplies delta_lat
            // by m_lon0 and delta_lon by m_lat0.
            m_lon0 = PeMath.m(semi_major, semi_minor, lat0);
            m_lat0 = PeMath.m(semi_major, semi_minor, lat0);

            // Coordinates are scaled to angles by unit_factor before their differences from the
            // origin are taken.
            for (idx = 0; idx < n; idx++)
            {
                lon = coord[idx, 0] * unit_factor;
                lat = coord[idx, 1] * unit_factor;
                delta_lon = PeMath.delta(lon - lon0);
                delta_lat = PeMath.delta(lat - lat0);
                // Direction values other than 0 and 1 leave h unchanged and uncounted. inverse
                // undoes forward only when both axis directions are +1 or -1. Example with both
                // directions 1, offset 2 and zero slopes: h = 10 becomes 12 forward and returns to
                // 10 inverse.
                switch (transform_direction)
                {
                    case 0:
                        h[idx] = (h[idx] * axis1_direction + scale_diff * m_lon0 * delta_lat + delta_phi * m_lat0 * delta_lon * System.Math.Cos(lat)) * axis2_direction + offset;
                        count++;
                        break;
                    case 1:
                        h[idx] = ((h[idx] - offset) * axis2_direction - scale_diff * m_lon0 * delta_lat - delta_phi * m_lat0 * delta_lon * System.Math.Cos(lat)) * axis1_direction;
                        count++;
                        break;
                }
            }
            return (count);
        }

        internal static int forward(double[] sph, double unit_factor, double longitude, double axis1_direction, double axis2_direction, double[] parm, string dataset_name, int[] iconst, float[] fconst, double[] dconst, int n, double[,] coord, double[] h)
        {
            return transform(sph, unit_factor, longitude, axis1_direction, axis2_direction, parm, dataset_name, iconst, fconst, dconst, 0, n, coord, h);
        }


        internal static int inverse(double[] sph, double unit_factor, double longitude, double axis1_direction, double axis2_direction, double[] parm, string dataset_name, int[] iconst, float[] fconst, double[] dconst, int n, double[,] coord, double[] h)
        {
            return transform(sph, unit_factor, longitude, axis1_direction, axis2_direction, parm, dataset_name, iconst, fconst, dconst, 1, n, coord, h);
        }

        /// <summary>
        /// Fills the slots that transform reads: 0 for the offset, 2 and 6 for the origin longitude
        /// and latitude, and 13 and 14 for the two slope terms. All other entries are left as they
        /// were.
        /// </summary>
        internal static int defaults(PeParameter[] parms)
        {
            parms[0] = PeParmList.getParameter(100060);
            parms[2] = PeParmList.getParameter(100062);
            parms[6] = PeParmList.getParameter(100061);
            parms[13] = PeParmList.getParameter(100063);
            parms[14] = PeParmList.getParameter(100064);
            return (1);
        }

        /// <summary>
        /// Registers the functions under code 129657 with no constants function.
        /// </summary>
        internal static PeVTMethListEntry vector = new PeVTMethListEntry(129657, "ESRI", "10.3.1", "Vertical_Offset_and_Slope", new PeVTMethodFunction(forward), new PeVTMethodFunction(inverse), null, new PeVTDefaultsFunction(defaults));
    }
}
