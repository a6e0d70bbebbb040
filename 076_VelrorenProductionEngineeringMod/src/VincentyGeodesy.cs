using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    // The geodesy types that VincentyDistanceMeasurementService works with, written for it (no
    // served package has them): angles in degrees, points on an ellipsoid, and Vincenty's inverse
    // and direct solutions of the geodetic problem.

    /// <summary>An angle, held in degrees.</summary>
    internal struct Angle
    {
        public Angle(double degrees)
        {
            Degrees = degrees;
        }

        public double Degrees { get; }

        public double Radians => Degrees * Math.PI / 180.0;

        public static Angle FromRadians(double radians) => new Angle(radians * 180.0 / Math.PI);

        public static explicit operator Angle(double degrees) => new Angle(degrees);
    }

    /// <summary>A reference ellipsoid by its semi-major axis (metres) and flattening.</summary>
    internal sealed class Ellipsoid
    {
        public static readonly Ellipsoid WGS84 = new Ellipsoid(6378137.0, 1.0 / 298.257223563);

        public Ellipsoid(double semiMajorAxis, double flattening)
        {
            SemiMajorAxis = semiMajorAxis;
            Flattening = flattening;
            SemiMinorAxis = semiMajorAxis * (1.0 - flattening);
        }

        public double SemiMajorAxis { get; }
        public double SemiMinorAxis { get; }
        public double Flattening { get; }
    }

    /// <summary>A point on the ellipsoid.</summary>
    internal struct GlobalCoordinates
    {
        public GlobalCoordinates(Angle latitude, Angle longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public Angle Latitude { get; }
        public Angle Longitude { get; }
    }

    /// <summary>The geodesic between two points: its length (metres) and its azimuths.</summary>
    internal struct GeodeticCurve
    {
        public GeodeticCurve(double ellipsoidalDistance, Angle azimuth, Angle reverseAzimuth)
        {
            EllipsoidalDistance = ellipsoidalDistance;
            Azimuth = azimuth;
            ReverseAzimuth = reverseAzimuth;
        }

        public double EllipsoidalDistance { get; }
        public Angle Azimuth { get; }
        public Angle ReverseAzimuth { get; }
    }

    /// <summary>Vincenty's formulae on an ellipsoid.</summary>
    internal sealed class GeodeticCalculator
    {
        private const double Tolerance = 1e-12;
        private const int MaxIterations = 200;

        /// <summary>Inverse problem: the geodesic from start to end.</summary>
        public GeodeticCurve CalculateGeodeticCurve(Ellipsoid ellipsoid, GlobalCoordinates start, GlobalCoordinates end)
        {
            double a = ellipsoid.SemiMajorAxis, b = ellipsoid.SemiMinorAxis, f = ellipsoid.Flattening;
            double phi1 = start.Latitude.Radians, phi2 = end.Latitude.Radians;
            double L = end.Longitude.Radians - start.Longitude.Radians;
            double u1 = Math.Atan((1 - f) * Math.Tan(phi1));
            double u2 = Math.Atan((1 - f) * Math.Tan(phi2));
            double sinU1 = Math.Sin(u1), cosU1 = Math.Cos(u1), sinU2 = Math.Sin(u2), cosU2 = Math.Cos(u2);

            double lambda = L, sinSigma = 0, cosSigma = 1, sigma = 0, cos2Alpha = 1, cos2SigmaM = 0, sinLambda = 0, cosLambda = 1;
            for (int i = 0; i < MaxIterations; i++)
            {
                sinLambda = Math.Sin(lambda);
                cosLambda = Math.Cos(lambda);
                double t1 = cosU2 * sinLambda;
                double t2 = cosU1 * sinU2 - sinU1 * cosU2 * cosLambda;
                sinSigma = Math.Sqrt(t1 * t1 + t2 * t2);
                if (sinSigma == 0)
                {
                    // The two points coincide.
                    return new GeodeticCurve(0, new Angle(0), new Angle(0));
                }
                cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
                sigma = Math.Atan2(sinSigma, cosSigma);
                double sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
                cos2Alpha = 1 - sinAlpha * sinAlpha;
                cos2SigmaM = cos2Alpha == 0 ? 0 : cosSigma - 2 * sinU1 * sinU2 / cos2Alpha;
                double c = f / 16 * cos2Alpha * (4 + f * (4 - 3 * cos2Alpha));
                double previous = lambda;
                lambda = L + (1 - c) * f * sinAlpha * (sigma + c * sinSigma * (cos2SigmaM + c * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
                if (Math.Abs(lambda - previous) < Tolerance)
                {
                    break;
                }
            }

            double uSquared = cos2Alpha * (a * a - b * b) / (b * b);
            double bigA = 1 + uSquared / 16384 * (4096 + uSquared * (-768 + uSquared * (320 - 175 * uSquared)));
            double bigB = uSquared / 1024 * (256 + uSquared * (-128 + uSquared * (74 - 47 * uSquared)));
            double deltaSigma = bigB * sinSigma * (cos2SigmaM + bigB / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)
                - bigB / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));
            double distance = b * bigA * (sigma - deltaSigma);

            double alpha1 = Math.Atan2(cosU2 * sinLambda, cosU1 * sinU2 - sinU1 * cosU2 * cosLambda);
            double alpha2 = Math.Atan2(cosU1 * sinLambda, -sinU1 * cosU2 + cosU1 * sinU2 * cosLambda) + Math.PI;
            return new GeodeticCurve(distance, NormalizedFromRadians(alpha1), NormalizedFromRadians(alpha2));
        }

        /// <summary>Direct problem: the point reached from start along the azimuth after distance metres.</summary>
        public GlobalCoordinates CalculateEndingGlobalCoordinates(Ellipsoid ellipsoid, GlobalCoordinates start, Angle startBearing, double distance)
        {
            double a = ellipsoid.SemiMajorAxis, b = ellipsoid.SemiMinorAxis, f = ellipsoid.Flattening;
            double alpha1 = startBearing.Radians;
            double sinAlpha1 = Math.Sin(alpha1), cosAlpha1 = Math.Cos(alpha1);
            double tanU1 = (1 - f) * Math.Tan(start.Latitude.Radians);
            double cosU1 = 1 / Math.Sqrt(1 + tanU1 * tanU1), sinU1 = tanU1 * cosU1;
            double sigma1 = Math.Atan2(tanU1, cosAlpha1);
            double sinAlpha = cosU1 * sinAlpha1;
            double cos2Alpha = 1 - sinAlpha * sinAlpha;
            double uSquared = cos2Alpha * (a * a - b * b) / (b * b);
            double bigA = 1 + uSquared / 16384 * (4096 + uSquared * (-768 + uSquared * (320 - 175 * uSquared)));
            double bigB = uSquared / 1024 * (256 + uSquared * (-128 + uSquared * (74 - 47 * uSquared)));

            double sigma = distance / (b * bigA), cos2SigmaM = 0, sinSigma = 0, cosSigma = 1;
            for (int i = 0; i < MaxIterations; i++)
            {
                cos2SigmaM = Math.Cos(2 * sigma1 + sigma);
                sinSigma = Math.Sin(sigma);
                cosSigma = Math.Cos(sigma);
                double deltaSigma = bigB * sinSigma * (cos2SigmaM + bigB / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)
                    - bigB / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));
                double previous = sigma;
                sigma = distance / (b * bigA) + deltaSigma;
                if (Math.Abs(sigma - previous) < Tolerance)
                {
                    break;
                }
            }
            cos2SigmaM = Math.Cos(2 * sigma1 + sigma);
            sinSigma = Math.Sin(sigma);
            cosSigma = Math.Cos(sigma);

            double t = sinU1 * sinSigma - cosU1 * cosSigma * cosAlpha1;
            double phi2 = Math.Atan2(sinU1 * cosSigma + cosU1 * sinSigma * cosAlpha1, (1 - f) * Math.Sqrt(sinAlpha * sinAlpha + t * t));
            double lambda = Math.Atan2(sinSigma * sinAlpha1, cosU1 * cosSigma - sinU1 * sinSigma * cosAlpha1);
            double c = f / 16 * cos2Alpha * (4 + f * (4 - 3 * cos2Alpha));
            double L = lambda - (1 - c) * f * sinAlpha * (sigma + c * sinSigma * (cos2SigmaM + c * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
            return new GlobalCoordinates(Angle.FromRadians(phi2), new Angle(start.Longitude.Degrees + L * 180.0 / Math.PI));
        }

        private static Angle NormalizedFromRadians(double radians)
        {
            double degrees = radians * 180.0 / Math.PI % 360.0;
            return new Angle(degrees < 0 ? degrees + 360.0 : degrees);
        }
    }
}
