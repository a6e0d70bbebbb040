namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration
{
    using System.Collections.Generic;
    using System.Collections.Immutable;

    using Properties;

    /// <summary>
    /// Defines the well calibration result constants names.
    /// </summary>
    public static partial class WellCalibrationResultConstants
    {
        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantWellHeadPressure = "WellCalibrationWellHeadPressure";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantWellHeadTemperature = "WellCalibrationWellHeadTemperature";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantOutletPressure = "WellCalibrationOutletPressure";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantOutletTemperature = "WellCalibrationOutletTemperature";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantInletPressure = "WellCalibrationInletPressure";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantInletTemperature = "WellCalibrationInletTemperature";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantGaugePressure = "WellCalibrationGaugePressure";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantGaugeTemperature = "WellCalibrationGaugeTemperature";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantESPIntakePressure = "WellCalibrationESPIntakePressure";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantESPIntakeTemperature = "WellCalibrationESPIntakeTemperature";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantESPDischargePressure = "WellCalibrationESPDischargePressure";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantESPDischargeTemperature = "WellCalibrationESPDischargeTemperature";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantPCPIntakePressure = "WellCalibrationPCPIntakePressure";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantPCPIntakeTemperature = "WellCalibrationPCPIntakeTemperature";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantPCPDischargePressure = "WellCalibrationPCPDischargePressure";

        /// <summary>
        /// Defines the measured measurements
        /// </summary>
        public const string ResultConstantPCPDischargeTemperature = "WellCalibrationPCPDischargeTemperature";

        /// <summary>
        /// Defines the number of cases successfully executed in the calibration that converged.
        /// </summary>
        public const string NumberOfSuccessfulCases = "WellCalibrationNumberOfSucessfulCases";

        /// <summary>
        /// Defines the vertical friction factor result name.
        /// </summary>
        public const string ResultConstantVerticalFrictionFactor = "WellCalibrationVerticalFrictionFactor";

        /// <summary>
        /// Defines the Test/Normalized Well Data variable name.
        /// </summary>
        public const string ResultConstantTestWeight = "WellCalibrationTestDataWeight";

        /// <summary>
        /// Defines the measured and model measured measurements, calibrated results.
        /// </summary>
        public static readonly string Measured = CoreStrings.WellCalibrationTestResultMeasured;

        /// <summary>
        /// Defines the measured and model measured measurements, calibrated results.
        /// </summary>
        public static readonly string Model = CoreStrings.WellCalibrationTestResultModel;

        /// <summary>
        /// Defines the measured and model measured measurements, calibrated results.
        /// </summary>
        public static readonly string ModelDiff = CoreStrings.WellCalibrationTestResultModelDiff;

        /// <summary>
        /// Defines the measured and model measured measurements, calibrated results.
        /// </summary>
        public static readonly string Calibrated = CoreStrings.WellCalibrationTestResultCalibrated;

        /// <summary>
        /// Defines the measured and model measured measurements, calibrated results.
        /// </summary>
        public static readonly string CalibratedDiff = CoreStrings.WellCalibrationTestResultCalibratedDiff;

        /// <summary>
        /// Defines the measured and model measured measurements, calibrated results.
        /// </summary>
        public static readonly string Normalized = CoreStrings.WellCalibrationTestResultNormalized;

        /// <summary>
        /// Defines the measured and model measured measurements, calibrated results.
        /// </summary>
        public static readonly string NormalizedDiff = CoreStrings.WellCalibrationTestResultNormalizedDiff;

        /// <summary>
        /// Defines the elevation value label.
        /// </summary>
        public static readonly string ElevationValue = CoreStrings.WellCalibrationElevationValue;

        /// <summary>
        /// Defines the original parameter result
        /// </summary>
        public static readonly string Original = CoreStrings.WellCalibrationParameterResultOriginal;

        /// <summary>
        /// Defines the optimized parameter result
        /// </summary>
        public static readonly string Optimized = CoreStrings.WellCalibrationParameterResultOptimized;

        /// <summary>
        /// Defines the optimized parameter result difference
        /// </summary>
        public static readonly string OptimizedDiff = CoreStrings.WellCalibrationParameterResultOptimizedDiff;

        /// <summary>
        /// Defines the well head pressure results label
        /// </summary>
        public static readonly string WellHeadPressureResultsLabel = CoreStrings.WellCalibrationParameter_WellHead_Pressure;

        /// <summary>
        /// Defines the well head temperature results label
        /// </summary>
        public static readonly string WellHeadTemperatureResultsLabel = CoreStrings.WellCalibrationParameter_WellHead_Temperature;

        /// <summary>
        /// Defines the outlet pressure results label
        /// </summary>
        public static readonly string OutletPressureResultsLabel = CoreStrings.WellCalibrationParameter_Outlet_Pressure;

        /// <summary>
        /// Defines the outlet temperature results label
        /// </summary>
        public static readonly string OutletTemperatureResultsLabel = CoreStrings.WellCalibrationParameter_Outlet_Temperature;

        /// <summary>
        /// Defines the inlet pressure results label
        /// </summary>
        public static readonly string InletPressureResultsLabel = CoreStrings.WellCalibrationParameter_Inlet_Pressure;

        /// <summary>
        /// Defines the inlet temperature results label
        /// </summary>
        public static readonly string InletTemperatureResultsLabel = CoreStrings.WellCalibrationParameter_Inlet_Temperature;

        /// <summary>
        /// Defines the downhole gauge pressure results label
        /// </summary>
        public static readonly string GaugePressureResultsLabel = CoreStrings.WellCalibrationParameter_Downhole_Gauge_Pressure;

        /// <summary>
        /// Defines the downhole gauge temperature results label
        /// </summary>
        public static readonly string GaugeTemperatureResultsLabel = CoreStrings.WellCalibrationParameter_Downhole_Gauge_Temperature;

        /// <summary>
        /// Defines the ESP intake pressure results label
        /// </summary>
        public static readonly string ESPIntakePressureResultsLabel = CoreStrings.WellCalibrationParameter_ESP_IntakePressure;

        /// <summary>
        /// Defines the ESP intake temperature results label
        /// </summary>
        public static readonly string ESPIntakeTemperatureResultsLabel = CoreStrings.WellCalibrationParameter_ESP_IntakeTemperature;

        /// <summary>
        /// Defines the ESP discharge pressure results label
        /// </summary>
        public static readonly string ESPDischargePressureResultsLabel = CoreStrings.WellCalibrationParameter_ESP_DischargePressure;

        /// <summary>
        /// Defines the ESP discharge temperature results label
        /// </summary>
        public static readonly string ESPDischargeTemperatureResultsLabel = CoreStrings.WellCalibrationParameter_ESP_DischargeTemperature;

        /// <summary>
        /// Defines the PCP intake pressure results label
        /// </summary>
        public static readonly string PCPIntakePressureResultsLabel = CoreStrings.WellCalibrationParameter_PCP_IntakePressure;

        /// <summary>
        /// Defines the PCP intake temperature results label
        /// </summary>
        public static readonly string PCPIntakeTemperatureResultsLabel = CoreStrings.WellCalibrationParameter_PCP_IntakeTemperature;

        /// <summary>
        /// Defines the PCP discharge pressure results label
        /// </summary>
        public static readonly string PCPDischargePressureResultsLabel = CoreStrings.WellCalibrationParameter_PCP_DischargePressure;

        /// <summary>
        /// Defines the PCP discharge temperature results label
        /// </summary>
        public static readonly string PCPDischargeTemperatureResultsLabel = CoreStrings.WellCalibrationParameter_PCP_DischargeTemperature;

        /// <summary>
        /// Defines the friction factors
        /// </summary>
        public static readonly string VerticalFrictionFactorResultsLabel =
            CoreStrings.WellCalibrationParameterFactor_Vertical_Friction_Factor;

        /// <summary>
        /// Defines the friction factors
        /// </summary>
        public static readonly string HorizontalFrictionFactorResultsLabel =
            CoreStrings.WellCalibrationParameterFactor_Horizontal_Friction_Factor;

        /// <summary>
        /// Defines the holdup factors
        /// </summary>
        public static readonly string VerticalHoldupFactorResultsLabel =
            CoreStrings.WellCalibrationParameterFactor_Vertical_Holdup_Factor;

        /// <summary>
        /// Defines the holdup factors
        /// </summary>
        public static readonly string HorizontalHoldupFactorResultsLabel =
            CoreStrings.WellCalibrationParameterFactor_Horizontal_Holdup_Factor;

        /// <summary>
        /// Defines the results constants name and its corresponding "user-friendly" label.
        /// </summary>
        public static readonly ImmutableDictionary<string, string> ResultsConstantsLabelsMap =
            new Dictionary<string, string>
            {
                { ResultConstantWellHeadPressure, WellHeadPressureResultsLabel },
                { ResultConstantWellHeadTemperature, WellHeadTemperatureResultsLabel },
                { ResultConstantOutletPressure, OutletPressureResultsLabel },
                { ResultConstantOutletTemperature, OutletTemperatureResultsLabel },
                { ResultConstantInletPressure, InletPressureResultsLabel },
                { ResultConstantInletTemperature, InletTemperatureResultsLabel },
                { ResultConstantGaugePressure, GaugePressureResultsLabel },
                { ResultConstantGaugeTemperature, GaugeTemperatureResultsLabel },
                { ResultConstantESPIntakePressure, ESPIntakePressureResultsLabel },
                { ResultConstantESPIntakeTemperature, ESPIntakeTemperatureResultsLabel },
                { ResultConstantESPDischargePressure, ESPDischargePressureResultsLabel },
                { ResultConstantESPDischargeTemperature, ESPDischargeTemperatureResultsLabel },
                { ResultConstantPCPIntakePressure, PCPIntakePressureResultsLabel },
                { ResultConstantPCPIntakeTemperature, PCPIntakeTemperatureResultsLabel },
                { ResultConstantPCPDischargePressure, PCPDischargePressureResultsLabel },
                { ResultConstantPCPDischargeTemperature, PCPDischargeTemperatureResultsLabel },
                { ResultConstantVerticalFrictionFactor, VerticalFrictionFactorResultsLabel }
            }.ToImmutableDictionary();

        /// <summary>
        /// Defines the list of result variable header names.
        /// </summary>
        public static readonly ImmutableList<string> ResultVariableHeaderNames =
            new List<string>
            {
                Measured,
                Model,
                ModelDiff,
                Calibrated,
                CalibratedDiff,
                Normalized,
                NormalizedDiff
            }.ToImmutableList();

        /// <summary>
        /// Defines the list of result constants.
        /// </summary>
        public static readonly ImmutableList<string> ResultConstantNames =
            new List<string>
            {
                ResultConstantOutletPressure,
                ResultConstantOutletTemperature,

                ResultConstantInletPressure,
                ResultConstantInletTemperature,

                ResultConstantWellHeadPressure,
                ResultConstantWellHeadTemperature,

                ResultConstantGaugePressure,
                ResultConstantGaugeTemperature,

                ResultConstantESPIntakePressure,
                ResultConstantESPIntakeTemperature,
                ResultConstantESPDischargePressure,
                ResultConstantESPDischargeTemperature,

                ResultConstantPCPIntakePressure,
                ResultConstantPCPIntakeTemperature,
                ResultConstantPCPDischargePressure,
                ResultConstantPCPDischargeTemperature
            }.ToImmutableList();

        /// <summary>
        /// Defines the list of result variable parameter header names.
        /// </summary>
        public static readonly ImmutableList<string> ResultVariableParameterHeaderNames =
            new List<string>
            {
                Original,
                Optimized,
                OptimizedDiff,
                Normalized,
                NormalizedDiff
            }.ToImmutableList();

        /// <summary>
        /// Defines the mapping between a measurement variable name and its associated value.
        /// </summary>
        public static readonly ImmutableDictionary<string, string> MeasurementsMap =
            new Dictionary<string, string>
            {
                { ResultConstantOutletPressure, "1" },
                { ResultConstantOutletTemperature, "C" },

                { ResultConstantInletPressure, "1" },
                { ResultConstantInletTemperature, "C" },

                { ResultConstantWellHeadPressure, "1" },
                { ResultConstantWellHeadTemperature, "C" },

                { ResultConstantGaugePressure, "1" },
                { ResultConstantGaugeTemperature, "C" },

                { ResultConstantESPIntakePressure, "1" },
                { ResultConstantESPIntakeTemperature, "C" },
                { ResultConstantESPDischargePressure, "1" },
                { ResultConstantESPDischargeTemperature, "C" },

                { ResultConstantPCPIntakePressure, "1" },
                { ResultConstantPCPIntakeTemperature, "C" },
                { ResultConstantPCPDischargePressure, "1" },
                { ResultConstantPCPDischargeTemperature, "C" }
            }.ToImmutableDictionary();

        /// <summary>
        /// Defines the mapping between a measurement and their corresponding result constants.
        /// </summary>
        public static readonly ImmutableDictionary<string, string> ParameterResulMap =
            new Dictionary<string, string>
            {
                { ResultConstantOutletPressure, ResultConstantOutletPressure },
                { ResultConstantOutletTemperature, ResultConstantOutletTemperature },

                { ResultConstantInletPressure, ResultConstantInletPressure },
                { ResultConstantInletTemperature, ResultConstantInletTemperature },

                { ResultConstantWellHeadPressure, ResultConstantWellHeadPressure },
                { ResultConstantWellHeadTemperature, ResultConstantWellHeadTemperature },

                { ResultConstantGaugePressure, ResultConstantGaugePressure },
                { ResultConstantGaugeTemperature, ResultConstantGaugeTemperature },

                { ResultConstantESPIntakePressure, ResultConstantESPIntakePressure },
                { ResultConstantESPIntakeTemperature, ResultConstantESPIntakeTemperature },
                { ResultConstantESPDischargePressure, ResultConstantESPDischargePressure },
                { ResultConstantESPDischargeTemperature, ResultConstantESPDischargeTemperature },

                { ResultConstantPCPIntakePressure, ResultConstantPCPIntakePressure },
                { ResultConstantPCPIntakeTemperature, ResultConstantPCPIntakeTemperature },
                { ResultConstantPCPDischargePressure, ResultConstantPCPDischargePressure },
                { ResultConstantPCPDischargeTemperature, ResultConstantPCPDischargeTemperature }
            }.ToImmutableDictionary();
    }
}
