/*
 * A named test parameter that also carries whether it should be calibrated.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    public interface ICalibrationParameterResponse: ITestParameterNameResponse {
        bool Calibrate { get; }
    }
}
