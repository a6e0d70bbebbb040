/*
 * Describes the well head as property descriptors for the web API client. Its members cover flow
 * rates and their type, depth and temperature, override switches for correlation, transfer and
 * corrosion models, gas lift settings, fluid links, diagnostics and injection options. The last
 * five members repeat the equipment tail seen on the separator and user equipment interfaces. Each
 * getter returns an IWebApiProperty rather than a raw value.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiWellHead : IWebApiType
    {
        #region Public Properties

        /// <summary>
        /// Gas, liquid and mass rates are three separate descriptors, and FlowRateType is declared
        /// after them as its own member.
        /// </summary>
        IWebApiProperty GasFlowRate { get; }
        IWebApiProperty LiquidFlowRate { get; }
        IWebApiProperty MassFlowRate { get; }
        IWebApiProperty FlowRateType { get; }
        IWebApiProperty CheckValveSetting { get; }
        IWebApiProperty WellheadDepth { get; }
        IWebApiProperty AmbientTemperature { get; }
        IWebApiProperty IsBuiltinTemplate { get; }
        /// <summary>
        /// Five override members follow. The two corrosion model overrides sit beside the general
        /// OverrideCorrosion member, and the interface sets no order of use among them.
        /// </summary>
        IWebApiProperty OverrideCorrelation { get; }
        IWebApiProperty OverrideTransferOptions { get; }
        IWebApiProperty OverrideCorrosion { get; }
        IWebApiProperty OverrideTpaCorrosionModel { get; }
        IWebApiProperty OverrideDeWaardCorrosionModel { get; }
        IWebApiProperty WellStreamOutlet { get; }
        IWebApiProperty WellOutletEquipment { get; }
        IWebApiProperty Model { get; }
        /// <summary>
        /// The gas lift members run from UseGasliftValve to MinValveInjectionDP. They pick up again
        /// after the fluid links, from GasLiftInputOption through NitrogenCorrectionType.
        /// </summary>
        IWebApiProperty UseGasliftValve { get; }
        IWebApiProperty AlhanatiCheck { get; }
        IWebApiProperty TemperatureCorrection { get; }
        IWebApiProperty TempCorrectionStartingDepth { get; }
        IWebApiProperty SurfaceGasTemperature { get; }
        IWebApiProperty SurfaceGasPressure { get; }
        IWebApiProperty TargetInjectionRate { get; }
        IWebApiProperty MinValveInjectionDP { get; }
        /// <summary>
        /// These are the same three Associated...Fluid members declared on IWebApiUserEquipment.
        /// </summary>
        IWebApiProperty AssociatedBlackOilFluid { get; }
        IWebApiProperty AssociatedCompositionalFluid { get; }
        IWebApiProperty AssociatedMFLFluid { get; }
        IWebApiProperty GasLiftInputOption { get; }
        IWebApiProperty GasSpecificGravity { get; }
        IWebApiProperty TuningFactor { get; }
        IWebApiProperty TestRackTemperature { get; }
        IWebApiProperty NitrogenCorrectionType { get; }
        /// <summary>
        /// IsTemplate is declared here in addition to IsBuiltinTemplate above, and the two are
        /// separate descriptors.
        /// </summary>
        IWebApiProperty IsTemplate { get; }
        IWebApiProperty Comments { get; }
        IWebApiProperty IsMultiPointing { get; }
        IWebApiProperty DiagnosticsType { get; }
        IWebApiProperty ThrottlingOption { get; }
        IWebApiProperty PressureGradientType { get; }
        /// <summary>
        /// The minimum and maximum injection rates are separate descriptors, and the interface
        /// enforces no ordering between them.
        /// </summary>
        IWebApiProperty MinimumInjectionRate { get; }
        IWebApiProperty MaximumInjectionRate { get; }
        IWebApiProperty WellType { get; }
        IWebApiProperty TubingConfig { get; }
        IWebApiProperty IsInjectionThroughOuterTubing { get; }
        IWebApiProperty IsInjection { get; }

        /// <summary>
        /// Name, IsActive, WellString, Location and Network close the list, as they do on the other
        /// equipment interfaces.
        /// </summary>
        IWebApiProperty Name { get; }

        IWebApiProperty IsActive { get; }

        IWebApiProperty WellString { get; }

        IWebApiProperty Location { get; }

        IWebApiProperty Network { get; }

        #endregion Public Properties
    }
}
