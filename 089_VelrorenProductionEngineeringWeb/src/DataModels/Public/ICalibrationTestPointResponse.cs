/*
 * One test point pairing a numeric value with the parameter key it measures.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    public interface ICalibrationTestPointResponse {
        double DoubleValue { get; }
        string ParameterKey { get; }
    }
}
