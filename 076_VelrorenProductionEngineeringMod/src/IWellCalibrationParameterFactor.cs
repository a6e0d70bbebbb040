/*
 * Declares a parameter key with initial, minimum and maximum values, owned by one
 * WellCalibrationTestData record.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IWellCalibrationParameterFactor {
    double InitialValue { get; set; }
    double MaxValue { get; set; }
    double MinValue { get; set; }
    string ParameterKey { get; set; }
    WellCalibrationTestData WellCalibrationTestData { get; set; }
  }
}
