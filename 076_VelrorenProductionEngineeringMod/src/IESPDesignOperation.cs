/*
 * Carries the settings of an ESP design operation: design rate and frequency, outlet pressure,
 * pump depth, the Pump-prefixed pump description with its catalog data, and gas-separator, factor
 * and viscosity-correction settings. Many members repeat ones on IESP under a Pump prefix, but
 * this interface does not extend IESP and is not linked to it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IESPDesignOperation
    {
        double DesignFrequency { get; set; }

        double DesignProductionRate { get; set; }

        double FlowrateFactor { get; set; }

        double GasSeparatorEfficiency { get; set; }

        bool HasGasSeparator { get; set; }

        double HeadFactor { get; set; }

        double OutletPressure { get; set; }

        double PowerFactor { get; set; }

        double PumpBaseFrequency { get; set; }

        ESPCatalogData PumpCatalogData { get; set; }

        double PumpDepth { get; set; }

        double PumpDiameter { get; set; }

        string PumpManufacturer { get; set; }

        double PumpMaxFlowRate { get; set; }

        double PumpMinFlowRate { get; set; }

        string PumpModel { get; set; }

        int PumpNumberStages { get; set; }

        double PumpOperatingFrequency { get; set; }

        string PumpReference { get; set; }

        string PumpSeries { get; set; }

        bool ReplacePumps { get; set; }

        bool UseStageByStageCalc { get; set; }

        bool UseViscosityCorrection { get; set; }

        ViscosityCorrectionFactors ViscosityCorrectionType { get; set; }
    }
}
