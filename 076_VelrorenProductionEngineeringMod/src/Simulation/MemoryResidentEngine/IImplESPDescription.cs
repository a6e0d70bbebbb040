/*
 * Read-only view of an ESP for the memory-resident engine: identity through IDurableIdAndName,
 * pump setup such as stages, speeds, frequencies and correction factors, catalog, motor and cable
 * data, its performance curve points, and methods that render it as engine text lines.
 * MainSubCodes is the only property with a setter.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    /// <summary>
    /// Implements the ESP description interface.
    /// </summary>
    public interface IImplESPDescription : IDurableIdAndName
    {
        int Id { get; }
        int BaseStages { get; }
        bool IsActive { get; }
        bool HasGasSeparator { get; }
        bool RecombineGas { get; }
        bool PowerCorrection { get; }
        double CoefficientA { get; }
        double CoefficientB { get; }
        bool UseViscosityCorrection { get; }
        string ViscosityCorrection { get; }
        bool IsInDesignMode { get; }
        double NumberStages { get; }
        double GasSeparatorEfficiency { get; }
        bool PlotOn { get; }
        double MainOperatingFrequency { get; } // in Hz
        double PumpOperatingFrequency { get; } // in Hz
        double OperatingFrequency { get; } // in Hz
        double OperatingProductionRate { get; }
        double OperatingSpeed { get; }
        bool PermanentMagnetFactor { get; }
        int NumberOfPoles { get; }
        double SlippageFactor { get; }
        /// <summary>
        /// FlowrateFactor, HeadFactor and PowerFactor line up with the factor arguments of the
        /// IImplCurveData GetOperation methods.
        /// </summary>
        double FlowrateFactor { get; }
        double BaseSpeed { get; }
        double HeadFactor { get; }
        double PowerFactor { get; }
        double MinFlowRate { get; }
        double MaxFlowRate { get; }

        double TopMeasuredDepth { get; }
        string Model { get; }
        string Manufacturer { get; }
        string GetCurveName();
        /// <summary>
        /// Has the same signature as GenerateProfileLines on IFlowPathEquipmentDescription,
        /// although this interface does not extend that one.
        /// </summary>
        string GenerateProfileLines();
        string GenerateESPLines();
        Model ParentModel { get; }
        ESPCatalogData CatalogData { get; }
        /// <summary>
        /// Each curve point gives its efficiency and scales rate, head and power by speed, stage
        /// and factor arguments.
        /// </summary>
        IEnumerable<IImplCurveData> PerformanceCurve { get; }
        
        /// <summary>
        /// MainSubCodes will be provided by the StandardDomain.Esp only.
        /// </summary>
        IDictionary<string, string> MainSubCodes { get; set; }
        
        WellString EquipmentWellString { get; }
        bool UseStageByStageCalc { get; }
        string ResultsAtGasSeparatorIntake { get; }
        string ResultsAtPumpIntake { get; }
        string GasSeparatorName { get; }
        double CableLength { get; }
        bool CalculatePowerCorrection { get; }
        ESPMotorCatalogData MotorCatalogData { get; }
        CableCatalogData CableData { get; }
    }
}
