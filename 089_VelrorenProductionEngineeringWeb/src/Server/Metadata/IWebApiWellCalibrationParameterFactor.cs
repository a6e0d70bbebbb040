/*
 * Holds descriptors for a keyed parameter factor with initial, minimum and maximum values. Like
 * IWebApiWellCalibrationScalarItem, it has a WellCalibrationTestData member named after
 * IWebApiWellCalibrationTestData.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiWellCalibrationParameterFactor : IWebApiType
    {
        #region Public Properties

        IWebApiProperty ParameterKey { get; }
        IWebApiProperty InitialValue { get; }
        IWebApiProperty MinValue { get; }
        IWebApiProperty MaxValue { get; }
        IWebApiProperty WellCalibrationTestData { get; }

        #endregion Public Properties
    }
}
