/*
 * Declares the well head equipment, which gathers settings for a whole well: boreholes and fluids,
 * liquid, gas and mass flow rates with a FlowRateType option, gas lift injection limits and
 * surface gas conditions, check valve, throttling and tubing configuration options, template
 * flags, and per-well overrides of flow correlation, corrosion and heat-transfer models. It also
 * links to the owning IImplModel, the equipment at the well outlet and the IImplSource for the
 * well stream.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplWellHead : IImplEquipment, System.IEquatable<IImplWellHead>
    {
        [DefaultValue(false)]
        bool AlhanatiCheck { get; set; }

        [UnitMeasurement("Temperature")]
        [DefaultValue(double.NaN)]
        double AmbientTemperature { get; set; }

        /// <summary>
        /// Three separate fluid links, one per fluid kind, sit alongside the Fluids collection; the
        /// same trio appears on IImplUserEquipment.
        /// </summary>
        IImplBlackOilFluid AssociatedBlackOilFluid { get; set; }

        IImplCompositionalFluid AssociatedCompositionalFluid { get; set; }

        IImplMFLFluid AssociatedMFLFluid { get; set; }

        /// <summary>
        /// Boreholes and Fluids are get-only collections, so their contents change through the
        /// collections rather than by assignment.
        /// </summary>
        IDomainObjectCollection<IImplBorehole> Boreholes { get; }
        
        [DefaultValue(CheckValveOptions.None)]
        CheckValveOptions CheckValveSetting { get; set; }

        [DefaultValue("")]
        string Comments { get; set; }

        [DefaultValue(GLDiagnosticType.FixedPressure)]
        GLDiagnosticType DiagnosticsType { get; set; }

        [DefaultValue(FlowRateType.LiquidFlowRate)]
        FlowRateType FlowRateType { get; set; }

        IDomainObjectCollection<IImplFluid> Fluids { get; }

        /// <summary>
        /// GasFlowRate, LiquidFlowRate and MassFlowRate each carry their own measure tag and all
        /// default to NaN, so double.IsNaN tells which of them holds a number.
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        [DefaultValue(double.NaN)]
        double GasFlowRate { get; set; }

        [DefaultValue(GasLiftInputOption.UseGasSpecificGravity)]
        GasLiftInputOption GasLiftInputOption { get; set; }

        [UnitMeasurement("Gas_Gravity")]
        [DefaultValue(double.NaN)]
        double GasSpecificGravity { get; set; }

        [DefaultValue(false)]
        bool IsBuiltinTemplate { get; set; }

        [DefaultValue(false)]
        bool IsInjectionThroughOuterTubing { get; set; }

        [DefaultValue(false)]
        bool IsMultiPointing { get; set; }

        [DefaultValue(false)]
        bool IsTemplate { get; set; }

        [UnitMeasurement("Liquid_Flowrate")]
        [DefaultValue(double.NaN)]
        double LiquidFlowRate { get; set; }

        [UnitMeasurement("Mass_Flowrate")]
        [DefaultValue(double.NaN)]
        double MassFlowRate { get; set; }

        /// <summary>
        /// The injection rates share the Gas_Flowrate measure with GasFlowRate; no relation between
        /// minimum, target and maximum is declared here.
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        [DefaultValue(double.NaN)]
        double MaximumInjectionRate { get; set; }

        [UnitMeasurement("Gas_Flowrate")]
        [DefaultValue(double.NaN)]
        double MinimumInjectionRate { get; set; }

        /// <summary>
        /// MinValveInjectionDP uses the Differential_Pressure measure, distinct from the plain
        /// Pressure measure of SurfaceGasPressure.
        /// </summary>
        [UnitMeasurement("Differential_Pressure")]
        [DefaultValue(double.NaN)]
        double MinValveInjectionDP { get; set; }

        IImplModel Model { get; set; }

        [DefaultValue(NitrogenTemperatureCorrectionType.DakSutton)]
        NitrogenTemperatureCorrectionType NitrogenCorrectionType { get; set; }

        /// <summary>
        /// OverrideCorrosion is a separate flag from the two corrosion model references, while
        /// OverrideCorrelation and OverrideTransferOptions have no flag of their own on this
        /// interface.
        /// </summary>
        IImplFlowCorrelation OverrideCorrelation { get; set; }

        [DefaultValue(false)]
        bool OverrideCorrosion { get; set; }

        IImplDeWaardCorrosionModel OverrideDeWaardCorrosionModel { get; set; }

        IImplTpaCorrosionModel OverrideTpaCorrosionModel { get; set; }

        IImplHeatTransferOptions OverrideTransferOptions { get; set; }

        [DefaultValue(PressureGradientType.FrictionElevation)]
        PressureGradientType PressureGradientType { get; set; }

        [UnitMeasurement("Pressure")]
        [DefaultValue(double.NaN)]
        double SurfaceGasPressure { get; set; }

        [UnitMeasurement("Temperature")]
        [DefaultValue(double.NaN)]
        double SurfaceGasTemperature { get; set; }

        [UnitMeasurement("Gas_Flowrate")]
        [DefaultValue(double.NaN)]
        double TargetInjectionRate { get; set; }

        /// <summary>
        /// TempCorrectionStartingDepth is tagged as Length, not Measured_Depth like WellheadDepth.
        /// </summary>
        [UnitMeasurement("Length")]
        [DefaultValue(double.NaN)]
        double TempCorrectionStartingDepth { get; set; }

        [DefaultValue(false)]
        bool TemperatureCorrection { get; set; }

        [UnitMeasurement("Temperature")]
        [DefaultValue(double.NaN)]
        double TestRackTemperature { get; set; }

        [DefaultValue(Throttling.On)]
        Throttling ThrottlingOption { get; set; }

        [DefaultValue(TubingConfigType.SingleString)]
        TubingConfigType TubingConfig { get; set; }

        /// <summary>
        /// TuningFactor is tagged Dimensionless and defaults to NaN.
        /// </summary>
        [UnitMeasurement("Dimensionless")]
        [DefaultValue(double.NaN)]
        double TuningFactor { get; set; }

        [DefaultValue(false)]
        bool UseGasliftValve { get; set; }

        [UnitMeasurement("Measured_Depth")]
        [DefaultValue(double.NaN)]
        double WellheadDepth { get; set; }

        /// <summary>
        /// WellOutletEquipment can be any IImplEquipment, while WellStreamOutlet must be an
        /// IImplSource.
        /// </summary>
        IImplEquipment WellOutletEquipment { get; set; }

        IImplSource WellStreamOutlet { get; set; }

        [DefaultValue(WellType.Production)]
        WellType WellType { get; set; }

    }
}
