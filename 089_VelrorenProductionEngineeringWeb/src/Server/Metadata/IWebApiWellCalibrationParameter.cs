/*
 * Describes one calibration parameter as descriptors: a ParameterKey, a Calibrate member and a
 * WellCalibrationOperation member that shares its name with the operation interface.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiWellCalibrationParameter : IWebApiType
    {
        #region Public Properties

        IWebApiProperty ParameterKey { get; }
        IWebApiProperty Calibrate { get; }
        IWebApiProperty WellCalibrationOperation { get; }

        #endregion Public Properties
    }
}
