/*
 * Declares one keyed double value that belongs to a WellCalibrationTestData record.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IWellCalibrationScalarItem {
    double DoubleValue { get; set; }
    string ParameterKey { get; set; }
    WellCalibrationTestData WellCalibrationTestData { get; set; }
  }
}
