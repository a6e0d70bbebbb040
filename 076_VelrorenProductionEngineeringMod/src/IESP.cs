/*
 * Describes an ESP's settable configuration: catalog links for pump, motor and cable, stage count
 * and frequencies, flow-rate range, head and flow-rate factors, gas separator, power and slippage
 * settings, and viscosity correction. All members are read-write properties, and setting one does
 * not update any other through this interface.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IESP
    {
        double BaseFrequency { get; set; }

        CableCatalogData CableCatalogData { get; set; }

        double CableLengthBelowPump { get; set; }

        double CasingID { get; set; }

        /// <summary>
        /// CatalogData, CableCatalogData and ESPMotorCatalogData are three separate catalog
        /// references. Nothing here keeps them consistent with Manufacturer, Model or Series.
        /// </summary>
        ESPCatalogData CatalogData { get; set; }

        double CoefficientA { get; set; }

        double CoefficientB { get; set; }

        double Diameter { get; set; }

        ESPMotorCatalogData ESPMotorCatalogData { get; set; }

        double FlowrateFactor { get; set; }

        double GasSeparatorEfficiency { get; set; }

        bool HasGasSeparator { get; set; }

        double HeadFactor { get; set; }

        bool IsPowerCorrectionCalculated { get; set; }

        string Manufacturer { get; set; }

        double MaxFlowRate { get; set; }

        double MinFlowRate { get; set; }

        string Model { get; set; }

        /// <summary>
        /// NumberOfPoles and NumberStages are integers, unlike the double-valued settings around
        /// them.
        /// </summary>
        int NumberOfPoles { get; set; }

        int NumberStages { get; set; }

        double OperatingFrequency { get; set; }

        double OperatingProductionRate { get; set; }

        bool OverrideSlippageFactor { get; set; }

        bool PermanentMagnetMotor { get; set; }

        double Power { get; set; }

        bool PowerCorrection { get; set; }

        double PowerFactor { get; set; }

        bool RecombineGas { get; set; }

        string Series { get; set; }

        double SlippageFactor { get; set; }

        bool UsePower { get; set; }

        bool UseStageByStageCalc { get; set; }

        bool UseViscosityCorrection { get; set; }

        ViscosityCorrectionFactors ViscosityCorrectionType { get; set; }
    }
}
