/*
 * Lists descriptors for calibration test data: IsActive, Comments and a WellCalibrationOperation
 * member, the same member name that the parameter interface uses.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiWellCalibrationTestData : IWebApiType
    {
        #region Public Properties

        IWebApiProperty IsActive { get; }
        IWebApiProperty Comments { get; }
        IWebApiProperty WellCalibrationOperation { get; }

        #endregion Public Properties
    }
}
