namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Interface for Trend Raster related parameters
    /// </summary>
    public interface IRasterCreateTrend : IRasterCreateOperation, IRasterCreateField
    {
        #region Properties

        int Order {get; set;}

        #endregion
    }
}
