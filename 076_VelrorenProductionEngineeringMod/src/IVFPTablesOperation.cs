/*
 * Declares the settings of a VFP tables operation: one SensitivityVariable per condition, covering
 * rates, pressure, water cut and the gas, oil, liquid and water ratios. It also declares
 * ratio-type choices, a rate type, a table number and table type, a wellhead depth, and flags for
 * injection tables, temperature and elevation.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public interface IVFPTablesOperation
  {
    SensitivityVariable GasRateCondition { get; set; }
    bool GenerateInjectionTable { get; set; }
    GasOilRatioType GLRatioType { get; set; }
    SensitivityVariable GLRCondition { get; set; }
    SensitivityVariable GORCondition { get; set; }
    GasWaterRatioType GWRatioType { get; set; }
    SensitivityVariable GWRCondition { get; set; }
    bool IncludeTemperature { get; set; }
    SensitivityVariable LGRCondition { get; set; }
    SensitivityVariable LiquidRateCondition { get; set; }
    SensitivityVariable OGRCondition { get; set; }
    SensitivityVariable PressureCondition { get; set; }
    FlowRateType RateType { get; set; }
    int TableNumber { get; set; }
    ReservoirTableType TableType { get; set; }
    bool UseElevation { get; set; }
    SensitivityVariable WaterCutCondition { get; set; }
    double WellHeadDepth { get; set; }
    SensitivityVariable WGRCondition { get; set; }
  }
}
