/*
 * Read-only calibration factor for one parameter key, with its initial value and min/max bounds.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    public interface ICalibrationParameterFactorResponse {
        double InitialValue { get; }
        double MaxValue { get; }
        double MinValue { get; }
        string ParameterKey { get; }
    }
}
