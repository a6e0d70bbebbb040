namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Interface for contour related parameters.  Contour is actually a 
    /// Transformation from a scalar raster.
    /// </summary>
    public interface IRasterCreateContour : IRasterCreateOperation
    {
        #region Properties

        /// <summary>
        /// Interval and LineCount are both offered; it is up to the implementation which one wins.
        /// </summary>
        double Interval {get; set;}

        int LineCount {get; set;}

        #endregion
    }
}
