/*
 * Declares well head settings: one associated fluid per kind plus a Fluids collection, the
 * Boreholes below it, and liquid, gas and mass flow rates with a FlowRateType. It also declares
 * gas-lift injection inputs, overrides for correlation, corrosion and heat transfer, temperature
 * correction, and template flags. Links to its Model, outlet equipment and stream outlet complete
 * the contract.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IWellHead {
    bool AlhanatiCheck { get; set; }
    double AmbientTemperature { get; set; }
    BlackOilFluid AssociatedBlackOilFluid { get; set; }
    CompositionalFluid AssociatedCompositionalFluid { get; set; }
    MFLFluid AssociatedMFLFluid { get; set; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Borehole> Boreholes { get; }
    CheckValveOptions CheckValveSetting { get; set; }
    string Comments { get; set; }
    GLDiagnosticType DiagnosticsType { get; set; }
    FlowRateType FlowRateType { get; set; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Fluid> Fluids { get; }
    double GasFlowRate { get; set; }
    GasLiftInputOption GasLiftInputOption { get; set; }
    double GasSpecificGravity { get; set; }
    bool IsBuiltinTemplate { get; set; }
    bool IsInjectionThroughOuterTubing { get; set; }
    bool IsMultiPointing { get; set; }
    bool IsTemplate { get; set; }
    double LiquidFlowRate { get; set; }
    double MassFlowRate { get; set; }
    /// <summary>
    /// Minimum, maximum and target injection rates are separate doubles, and this interface
    /// enforces no ordering among them.
    /// </summary>
    double MaximumInjectionRate { get; set; }
    double MinimumInjectionRate { get; set; }
    double MinValveInjectionDP { get; set; }
    Model Model { get; set; }
    /// <summary>
    /// Takes a NitrogenTemperatureCorrectionType value: DakSutton, WrinklerEades1989 or
    /// WrinklerEades1966.
    /// </summary>
    NitrogenTemperatureCorrectionType NitrogenCorrectionType { get; set; }
    FlowCorrelation OverrideCorrelation { get; set; }
    /// <summary>
    /// Sits beside two corrosion model overrides, DeWaard and Tpa; the interface itself does not
    /// tie this flag to either one.
    /// </summary>
    bool OverrideCorrosion { get; set; }
    DeWaardCorrosionModel OverrideDeWaardCorrosionModel { get; set; }
    TpaCorrosionModel OverrideTpaCorrosionModel { get; set; }
    HeatTransferOptions OverrideTransferOptions { get; set; }
    PressureGradientType PressureGradientType { get; set; }
    double SurfaceGasPressure { get; set; }
    double SurfaceGasTemperature { get; set; }
    double TargetInjectionRate { get; set; }
    double TempCorrectionStartingDepth { get; set; }
    bool TemperatureCorrection { get; set; }
    double TestRackTemperature { get; set; }
    Throttling ThrottlingOption { get; set; }
    TubingConfigType TubingConfig { get; set; }
    double TuningFactor { get; set; }
    bool UseGasliftValve { get; set; }
    double WellheadDepth { get; set; }
    Equipment WellOutletEquipment { get; set; }
    Source WellStreamOutlet { get; set; }
    WellType WellType { get; set; }
  }
}
