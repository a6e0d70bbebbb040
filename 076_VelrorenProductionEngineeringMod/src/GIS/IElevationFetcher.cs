using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Engineering.Model.StandardDomain.GIS
{
    public interface IElevationFetcher
    {
        Extent Extent { get; }
        /// <summary>
        /// PackSize is exposed next to Fetch, which takes arrays, so callers can size each batch of
        /// coordinates to this number.
        /// </summary>
        int PackSize { get; }
        /// <summary>
        /// check if the elevation of a node is in a valid range in terms of GIS coordinates
        /// </summary>
        /// <param name="elevation">elevation of the node</param>
        /// <param name="ErrorFlag">true if the node is not within valid range besed on given elevation source</param>
        /// <param name="ErrorMsg">if ErrorFlag is true, ErrorMsg specifies the error</param>
        /// <returns>return true if elevation is in range</returns>
        bool IsElevationInRange(double elevation, out ElevationError ErrorFlag, out string ErrorMsg);


        /// <summary>
        /// Fetch multiple elevation values using latitude and longitude array in decimal degree.
        /// </summary>
        /// <param name="latitudes">latitudes in decimal degree</param>
        /// <param name="longitudes">longtides in decimal degree</param>
        /// <param name="count">The count of latitude/longitude</param>
        /// <param name="errorFlag">This flag represents is there any error</param>
        /// <param name="errorMsg">This string holds the exact error string</param>
        /// <returns>return the list of the fetched elevations. It could be null if it fails</returns>
        double[] Fetch(double[] latitudes, double[] longitudes, int count, out ElevationError errorFlag, out string errorMsg);

    }

}
