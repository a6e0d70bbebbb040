using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Geodetic helpers of the engine. Angles are in radians and lengths in metres; a spheroid is
    /// given by its semi-major axis a and its eccentricity squared e2.
    /// </summary>
    public class PeMath
    {
        /// <summary>The angle brought into [-pi, pi], e.g. 3pi/2 becomes -pi/2.</summary>
        internal static double delta(double angle)
        {
            if (angle >= -Math.PI && angle <= Math.PI)
            {
                return angle;
            }
            double twoPi = 2.0 * Math.PI;
            angle = Math.IEEERemainder(angle, twoPi);
            return angle;
        }

        /// <summary>Geodetic latitude, longitude and ellipsoidal height to earth-centred X, Y, Z.</summary>
        public static void curv_to_cart(double a, double e2, double lat, double lon, double h, PeDouble x, PeDouble y, PeDouble z)
        {
            double sinLat = Math.Sin(lat);
            double cosLat = Math.Cos(lat);
            // Radius of curvature in the prime vertical.
            double nu = a / Math.Sqrt(1.0 - e2 * sinLat * sinLat);
            x.val = (nu + h) * cosLat * Math.Cos(lon);
            y.val = (nu + h) * cosLat * Math.Sin(lon);
            z.val = (nu * (1.0 - e2) + h) * sinLat;
        }

        /// <summary>
        /// Earth-centred X, Y, Z to geodetic latitude, longitude and ellipsoidal height, by
        /// Bowring's formula refined by iteration until the latitude no longer changes.
        /// </summary>
        public static void cart_to_curv(double a, double e2, double x, double y, double z, PeDouble lat, PeDouble lon, PeDouble h)
        {
            double p = Math.Sqrt(x * x + y * y);
            lon.val = (p == 0.0) ? 0.0 : Math.Atan2(y, x);
            if (p == 0.0)
            {
                // On the polar axis.
                double b = a * Math.Sqrt(1.0 - e2);
                lat.val = z >= 0.0 ? Math.PI / 2.0 : -Math.PI / 2.0;
                h.val = Math.Abs(z) - b;
                return;
            }
            double phi = Math.Atan2(z, p * (1.0 - e2));
            double nu = a;
            for (int i = 0; i < 10; i++)
            {
                double sinPhi = Math.Sin(phi);
                nu = a / Math.Sqrt(1.0 - e2 * sinPhi * sinPhi);
                double next = Math.Atan2(z + e2 * nu * sinPhi, p);
                if (Math.Abs(next - phi) < 1e-14)
                {
                    phi = next;
                    break;
                }
                phi = next;
            }
            double s = Math.Sin(phi);
            nu = a / Math.Sqrt(1.0 - e2 * s * s);
            lat.val = phi;
            double c = Math.Cos(phi);
            h.val = (Math.Abs(c) > 1e-10) ? p / c - nu : Math.Abs(z) / Math.Abs(s) - nu * (1.0 - e2);
        }
    }

    /// <summary>Constants of the datum shift methods.</summary>
    internal class PeConfig
    {
        internal const double PE_PI = Math.PI;
    }

    /// <summary>Column indexes of a coordinate array.</summary>
    internal class PeIvalues
    {
        internal const int LON = PeDefs.PE_COORD_LON;
    }

    /// <summary>Codes of the datum shift methods.</summary>
    internal class PeMethType
    {
        internal const int PE_METH_NULL = 109600;
    }

    internal class PeTransformationType
    {
        internal const int LONGITUDE_ROTATION = 9601;
    }
}
