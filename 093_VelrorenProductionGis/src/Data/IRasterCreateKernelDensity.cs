namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Interface for Kernel Density related parameters
    /// </summary>
    public interface IRasterCreateKernelDensity : IRasterCreateOperation, IRasterCreateField
    {
        #region Properties

        double Radius {get; set;}

        /// <summary>
        /// Radius sets the neighbourhood size and ScaleFactor scales the density values.
        /// </summary>
        double ScaleFactor {get; set;}

        #endregion
    }
}
