/*
 * Declares a well calibration setup: WellCalibrationParameter flags, test data records, process
 * and fluid types, and a flow correlation. It also declares heat-transfer options with an override
 * flag and weight factors for pressure and temperature. Items in both collections point back to
 * their WellCalibrationOperation.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public interface IWellCalibrationOperation
  {
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<WellCalibrationParameter> CalibrationParameters { get; }
    CalibrationProcessType CalibrationProcessType { get; set; }
    FlowCorrelation FlowCorrelation { get; set; }
    CalibrationFluidType FluidType { get; set; }
    HeatTransferOptions HeatTransferOptions { get; set; }
    bool OverrideHeatTransferOptions { get; set; }
    double PressureWeightFactor { get; set; }
    double TemperatureWeightFactor { get; set; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<WellCalibrationTestData> TestData { get; }
  }
}
