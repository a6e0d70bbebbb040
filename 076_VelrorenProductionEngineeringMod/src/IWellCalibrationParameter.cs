/*
 * Declares a calibrate flag for one parameter key, owned by a WellCalibrationOperation.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IWellCalibrationParameter {
    bool Calibrate { get; set; }
    string ParameterKey { get; set; }
    WellCalibrationOperation WellCalibrationOperation { get; set; }
  }
}
