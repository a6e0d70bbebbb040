namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Interface for Kriging related parameters
    /// </summary>
    public interface IRasterCreateKrigeInterpolation : IRasterCreateOperation, IRasterCreateField
    {
        #region Properties

        /// <summary>
        /// Search radius for the sample points taken into each cell.
        /// </summary>
        double Radius {get; set;}

        #endregion
    }
}
