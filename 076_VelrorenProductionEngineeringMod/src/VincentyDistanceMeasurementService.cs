using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Wrapper class to interface Vincenty algorithms.
    /// </summary>
    public class VincentyDistanceMeasurementService
    {
        private readonly GeodeticCalculator _geoCalc = new GeodeticCalculator();
        private readonly Ellipsoid _reference = Ellipsoid.WGS84;
          

        /// <summary>
        /// Computes the ellipsoidal distance between two points using longitude and latitude values. 
        /// </summary>
        /// <param name="longitude1"> Longitude in radians.</param>
        /// <param name="latitude1"> Latitude in radians.</param>
        /// <param name="longitude2"> Longitude in radians.</param>
        /// <param name="latitude2"> Latitude in radians.</param>
        public double ComputeEllipsoidalDistance(double longitude1, double latitude1, double longitude2, double latitude2)
        {
            var refer = new GlobalCoordinates((Angle)latitude1, (Angle)longitude1);
            var source = new GlobalCoordinates((Angle)latitude2, (Angle)longitude2);
            return _geoCalc.CalculateGeodeticCurve(_reference, refer, source).EllipsoidalDistance;
        }

        /// <summary>
        /// Computes the cumulative distances along the ellipsoid.
        /// </summary>
        /// <param name="pointMap">An array of coordinates. Each tuple in the list contains the longitude and latitude values.</param>
        /// <returns>A list of doubles representing the cumulative distance calculated upto a point taken from the list pointMap</returns>
        public double[] ComputeCumulativeDistancesAlongEllipsoid(double[,] pointMap)
        {
            int noOfPoints = pointMap.GetLength(0);
            var result = new double[noOfPoints];
            double cumulativeDistance = 0;

            for (int i = 1; i < noOfPoints; i++)
            {
                double longitude1 = pointMap[i - 1, 0];
                double latitute1 = pointMap[i - 1, 1];
                double longitude2 = pointMap[i, 0];
                double latitude2 = pointMap[i, 1];
                double distance = this.ComputeEllipsoidalDistance(longitude1, latitute1, longitude2, latitude2);
                result[i] = cumulativeDistance += distance;                
            }

            return result;
        }

        /// <summary>
        /// Computes the cumulative distances along the borehole and along horizontal plane using longitude and latitude values. Measured depth is computed if <paramref name="hasValidZCoordinates"/> is set to true
        /// </summary>
        /// <param name="pointMap">An array of coordinates. Each tuple in the list contains the longitude and latitude values.</param>
        /// <param name="hasValidZCoordinates">Flag to evaluate measured depth or not.</param>
        /// <param name="cumulativeHorizontalDistances">The list of cumulative horizontal distances.</param>
        /// <param name="cumulativeMeasuredDistances">If <paramref name="hasValidZCoordinates"/> is true, this list contains the cumulative measured depth otherwise the list will contain NaN values.</param>
        public void ComputeCumulativeDistancesAlongEllipsoid(double[,] pointMap, bool hasValidZCoordinates,
            out double[] cumulativeHorizontalDistances, out double[] cumulativeMeasuredDistances)
        {
            int noOfPoints = pointMap.GetLength(0);

            cumulativeHorizontalDistances = new double[noOfPoints];
            cumulativeMeasuredDistances = new double[noOfPoints];

            // Skip initial coordinate for distance calculation
            for (int i = 1; i < noOfPoints; i++)
            {
                double longitude1 = pointMap[i - 1, 0];
                double latitute1 = pointMap[i - 1, 1];
                double longitude2 = pointMap[i, 0];
                double latitude2 = pointMap[i, 1];

                double horizontalDistance = this.ComputeEllipsoidalDistance(longitude1, latitute1, longitude2, latitude2);
                cumulativeHorizontalDistances[i] = cumulativeHorizontalDistances[i - 1] + horizontalDistance;

                if (hasValidZCoordinates)
                {
                    double z1 = pointMap[i - 1, 2];
                    double z2 = pointMap[i, 2];

                    double measuredDistance = this.CalculateMeasuredDistance(horizontalDistance, z2 - z1);
                    cumulativeMeasuredDistances[i] = cumulativeMeasuredDistances[i - 1] + measuredDistance;
                }
                else
                {
                   cumulativeMeasuredDistances[i] = double.NaN;
                }
            }
        }

        private double CalculateMeasuredDistance(double d1, double d2)
        {
            return Math.Sqrt(Math.Pow(d1, 2) + Math.Pow(d2, 2));
        }

        /// <summary>
        /// Computes the cumulative distances along the ellipsoid for the last added offshore location and used by geometry library to calculate offshore distance from previously added offshore location to last added offshore location. 
        /// </summary>
        /// <param name="pointMap">An array of coordinates. Each tuple in the list contains the longitude and latitude values.</param>
        /// <returns>A double cumulative distance from last offshore location to previously added offshore location.</returns>
        public double ComputeCumulativeDistanceAlongEllipsoid(double[,] pointMap)
        {
            int noOfPoints = pointMap.GetLength(0);
            double sum = 0;

            for (int i = 1; i < noOfPoints; i++)
            {
                double longitude1 = pointMap[i - 1, 0];
                double latitute1 = pointMap[i - 1, 1];
                double longitude2 = pointMap[i, 0];
                double latitude2 = pointMap[i, 1];
                var distance = this.ComputeEllipsoidalDistance(longitude1, latitute1, longitude2, latitude2);
                sum += distance;
            }

            return sum;
        }

        /// <summary>
        /// Computes the location of the second point at x distance away along the azimuth of the first point.
        /// </summary>
        /// <param name="longitude1">Longitude in radians.</param>
        /// <param name="latitude1">Latitude in radians.</param>
        /// <param name="longitude2">Longitude in radians.</param>
        /// <param name="latitude2">Latitude in radians.</param>
        public void ComputeEllipsoidalLocation(double longitude1, double latitude1, double longitude2, double latitude2, double distance, out double longitude, out double latitude)
        {
            Angle refAzimuth = ComputeAzimuth(longitude1, latitude1, longitude2, latitude2);
            var referenceLocation = new GlobalCoordinates((Angle)latitude1, (Angle)longitude1);
            var newLocation = _geoCalc.CalculateEndingGlobalCoordinates(_reference, referenceLocation, refAzimuth, distance);
            longitude = newLocation.Longitude.Degrees;
            latitude = newLocation.Latitude.Degrees;
        }
        
        private Angle ComputeAzimuth(double longitude1, double latitude1, double longitude2, double latitude2)
        {
            GlobalCoordinates referenceLocation = new GlobalCoordinates((Angle)latitude1, (Angle)longitude1);
            var newLocation = new GlobalCoordinates((Angle)latitude2, (Angle)longitude2);
            return _geoCalc.CalculateGeodeticCurve(_reference, referenceLocation, newLocation).Azimuth;
        }
    }
}
