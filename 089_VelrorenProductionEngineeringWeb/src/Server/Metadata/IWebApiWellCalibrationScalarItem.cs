/*
 * Provides descriptors for a single keyed scalar, a ParameterKey with a DoubleValue. Its
 * WellCalibrationTestData member shares its name with the test data interface.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiWellCalibrationScalarItem : IWebApiType
    {
        #region Public Properties

        IWebApiProperty ParameterKey { get; }
        IWebApiProperty DoubleValue { get; }
        IWebApiProperty WellCalibrationTestData { get; }

        #endregion Public Properties
    }
}
