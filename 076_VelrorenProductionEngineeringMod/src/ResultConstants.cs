/*
 * Holds the fixed text values that name analysis tasks, result types and single result quantities,
 * plus one separator character, grouped by equipment or analysis kind through nested regions.
 * Every member is a const, so each value is compiled into the code that reads it rather than
 * looked up at run time. Code that compares against these values with default .NET string equality
 * must match the exact, case-sensitive text. Several constants in different groups carry identical
 * text, so any store keyed only by these strings sees them as one key.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// A non-static class whose members are all const; C# treats each const as static, so callers
    /// reach them through the type name and never need an instance. Because const values are copied
    /// into every calling assembly at compile time, changing a value here has no effect on an
    /// already built consumer until that consumer is rebuilt. The constant names carry group
    /// prefixes such as comp_, boos_ or fmd_, but the values mostly do not, which is why equal
    /// texts can appear under different prefixes.
    /// </summary>
    public class ResultConstants
    {
        #region Consts

        /// <summary>
        /// Contains spaces and a lower-case word, unlike FlowingLiquidVolumeFlowRate further down;
        /// the two texts differ, so a lookup using one will not find an entry stored under the
        /// other.
        /// </summary>
        public const string FlowingLiquidRateLabel = "Flowing liquid flowrate";
        /// <summary>
        /// The four gradient keys that follow use spaced, title-case text, so they differ from the
        /// unspaced drop keys such as ge_FrictionPressureDrop and ge_ElevationPressureDrop even
        /// where the physical idea overlaps.
        /// </summary>
        public const string FrictionPressureGradient = "Friction Pressure Gradient";
        public const string ElevationPressureGradient = "Elevation Pressure Gradient";
        public const string AccelerationPressureGradient = "Acceleration Pressure Gradient";
        /// <summary>
        /// Plain "Pressure Gradient" with a space; it is a separate key from the friction,
        /// elevation and acceleration variants above and from the unspaced "Pressure".
        /// </summary>
        public const string PressureGradient = "Pressure Gradient";

        /// <summary>
        /// Spaced text, as with TotalDistance in the NSAnalysis group, while MeasuredDepth below is
        /// written without a space; the spacing convention is per constant, so the value must be
        /// copied exactly rather than rebuilt from the name.
        /// </summary>
        public const string HorizontalDistance = "Horizontal Distance";
        /// <summary>
        /// From here the branch equipment and spot report keys hold text equal to their own
        /// constant names, so the name and the stored value agree character for character in this
        /// block.
        /// </summary>
        public const string BranchEquipmentIndexes = "BranchEquipmentIndexes";
        public const string BranchEquipmentNames = "BranchEquipmentNames";
        public const string BranchEquipmentTypes = "BranchEquipmentTypes";
        public const string MeasuredDepth = "MeasuredDepth";
        public const string BranchEquipmentDroids = "BranchEquipmentDroids";
        /// <summary>
        /// The spot report keys mirror the branch equipment keys above with the BranchSpotReport
        /// prefix; the prefix is part of the stored text, so none of these collide with the
        /// BranchEquipment values.
        /// </summary>
        public const string BranchSpotReportNames = "BranchSpotReportNames";
        public const string BranchSpotReportTypes = "BranchSpotReportTypes";
        public const string BranchSpotReportGfa = "BranchSpotReportGfa";
        public const string BranchSpotReportIndexes = "BranchSpotReportIndexes";


        /// <summary>
        /// A single key whose value equals its name; it does not share text with any other constant
        /// in this class.
        /// </summary>
        public const string BranchOrCaseNames = "BranchOrCaseNames";

        /// <summary>
        /// The only char constant here, so it can be passed straight to string.Split or
        /// string.Join. Joining the parts "A" and "B" with it gives "A;B", and splitting "A;B" on
        /// it returns both parts again; a part that itself contains ';' would come back as extra
        /// pieces after splitting.
        /// </summary>
        public const char ProfileKeySeparator = ';';
        /// <summary>
        /// Value equals the constant name; it is distinct from the plain OutletPressure text used
        /// by several equipment groups below.
        /// </summary>
        public const string WellStreamOutletPressure = "WellStreamOutletPressure";


        #region Task name
        /// <summary>
        /// Despite the region title, this block mixes task names with result types and file keys.
        /// The task names follow no single spelling style: some are joined words such as
        /// "NetworkSimulation", others are spaced lower-case phrases such as "gas lift design", and
        /// each must be matched exactly.
        /// </summary>
        public const string DefaultUserCommentTaskName = "DefaultUserCommentTask";
        /// <summary>
        /// Ends in "Result" rather than "ResultType", so the stored text is shorter than the
        /// constant name suggests.
        /// </summary>
        public const string DefaultUserCommentResultType = "DefaultCommentResult";
        public const string DefaultDiagnosisResultType = "DefaultDiagnosisResult";
        public const string NetworkSimulationTaskName = "NetworkSimulation";
        public const string SystemPerformanceTaskName = "SystemPerformance";
        public const string NodalAnalysisTaskName = "NodalAnalysis";
        /// <summary>
        /// The constant name abbreviates, but the stored text is the full
        /// "PressureTemperatureProfile"; comparisons use that full text.
        /// </summary>
        public const string PTProfileTaskName = "PressureTemperatureProfile";
        public const string VFPTableTaskName = "VFPTable";
        public const string SystemAnalysisTaskName = "SystemAnalysis";
        /// <summary>
        /// The stored text begins with "FC" instead of repeating the constant name; it pairs with
        /// DataMatchingResult below, whose text also starts with "FCMatching".
        /// </summary>
        public const string DataMatchingTaskName = "FCMatchingTaskName";
        public const string FluidFlashTaskName = "FluidFlash";
        public const string FluidTuningTaskName = "FluidTuning";
        /// <summary>
        /// Value equals the constant name; it names a result type, unlike the task names around it.
        /// </summary>
        public const string SimulationOutputFileResultType = "SimulationOutputFileResultType";
        public const string OutputResultFile = "OutputResultFile";
        /// <summary>
        /// Starts with a lower-case letter, while OutputResultFile above starts upper-case; since
        /// default string comparison is case-sensitive, the casing here is part of the key.
        /// </summary>
        public const string OutputFileType = "outputFileType";
        public const string SummaryResultFile = "SummaryResultFile";
        /// <summary>
        /// Follows the same lower-case-first pattern as OutputFileType, paired with
        /// SummaryResultFile in the same way.
        /// </summary>
        public const string SummaryFileType = "summaryFileType";
        /// <summary>
        /// The file keys from here through SpotFlowFile store text identical to their constant
        /// names.
        /// </summary>
        public const string PSTFile = "PSTFile";
        public const string PFMFile = "PFMFile";
        public const string ESPFile = "ESPFile";
        /// <summary>
        /// Shares the "ESPFile" text as a suffix with ESPFile above but is a separate, longer key,
        /// so the two never match each other.
        /// </summary>
        public const string HasESPFile = "HasESPFile";
        public const string SpotEnvFile = "SpotEnvFile";
        public const string SpotFlowFile = "SpotFlowFile";
        /// <summary>
        /// The task names from here on are spaced, mostly lower-case phrases; for example "gas lift
        /// diagnostics" would not equal "Gas lift diagnostics" under case-sensitive comparison.
        /// </summary>
        public const string ESPDesignTaskName = "ESP design";
        public const string DataComparisonTaskName = "Data comparison";
        public const string GLDiagnosticsTaskName = "gas lift diagnostics";
        public const string GLDesignTaskName = "gas lift design";
        public const string GLDipTaskName = "gas lift dip";
        public const string GLResponseTaskName = "gas lift response";
        public const string WellCurvesTaskName = "Well performance curve";
        /// <summary>
        /// The stored text reads "PerforationAnalysis", which is the same text that opens
        /// PerforationAnalysisResult further down; comparisons go by this text, not by the constant
        /// name.
        /// </summary>
        public const string PerformationAnalysisTaskName = "PerforationAnalysis";
        public const string WellOptimizerTaskName = "Well Optimizer";
        /// <summary>
        /// Lower-case "calibration" with a space; the Well Calibration result keys further down use
        /// a joined "WellCalibration" prefix instead, so they do not share text with this task
        /// name.
        /// </summary>
        public const string WellCalibrationTaskName = "Well calibration";
        #endregion

        #region Result type
        /// <summary>
        /// Both VFP table keys store their own names; the temperature variant is a longer, separate
        /// key rather than a flag on the first.
        /// </summary>
        public const string VFPTableResultFile = "VFPTableResultFile";
        public const string VFPTableIncludeTemperatureResultFile = "VFPTableIncludeTemperatureResultFile";
        /// <summary>
        /// Network simulation node and branch result types drop the "Type" suffix in their stored
        /// text, ending in "Result".
        /// </summary>
        public const string NetworkSimulationNodeResultType = "NetworkSimulationNodeResult";
        public const string NetworkSimulationBranchResultType = "NetworkSimulationBranchResult";
        /// <summary>
        /// The system performance keys from here through the boundary condition key each store the
        /// full constant name, including the trailing "Result".
        /// </summary>
        public const string SystemPerformanceWellStringNodeResult = "SystemPerformanceWellStringNodeResult";
        public const string SystemPerformanceCaseDescriptionResult = "SystemPerformanceCaseDescriptionResult";

        /// <summary>
        /// Sensitivity, sensitivity variable and boundary condition keys are three independent
        /// texts; none is a prefix of another, so a starts-with match on one will not pick up the
        /// others.
        /// </summary>
        public const string SystemPerformanceHasSensitivityResult = "SystemPerformanceHasSensitivityResult";
        public const string SystemPerformanceSensitivityVariablesResult = "SystemPerformanceSensitivityVariablesResult";
        public const string SystemPerformanceBoundaryConditionsResult = "SystemPerformanceBoundaryConditionsResult";

        /// <summary>
        /// Like the other network simulation branch types, the stored text ends in "Result" or
        /// "Cumulatives" without the "Type" suffix of the constant name.
        /// </summary>
        public const string NetworkSimulationBranchSetProfileResultType = "NetworkSimulationBranchSetProfileResult";
        public const string NetworkSimulationBranchResultItemCumulativesType = "NetworkSimulationBranchResultItemCumulatives";
        /// <summary>
        /// Short values such as "ActionLog", "Annotation" and "Calculation" drop the "ResultType"
        /// or "ElementType" suffix of their names, so only the short text is compared.
        /// </summary>
        public const string ActionLogResultType = "ActionLog";
        public const string ReportResultType = "ReportResult";
        public const string AnnotationReportElementType = "Annotation";
        public const string CalculationResultType = "Calculation";
        /// <summary>
        /// Unlike its neighbours, the stored text here keeps the "ResultType" suffix from the
        /// constant name.
        /// </summary>
        public const string LiquidLoadingResultType = "LiquidLoadingResultType";
        public const string NetworkSimulationBranchSetSystemResultType = "NetworkSimulationBranchSetSystemResult";
        /// <summary>
        /// Shares the "FCMatching" opening with DataMatchingTaskName, so the task and its result
        /// type are tied by that common prefix rather than by the word "DataMatching".
        /// </summary>
        public const string DataMatchingResult = "FCMatchingSimulationResult";
        public const string GasliftDesignResult = "GasliftDesigResult";

        /// <summary>
        /// Value equals the constant name and begins with the same text as
        /// PerformationAnalysisTaskName.
        /// </summary>
        public const string PerforationAnalysisResult = "PerforationAnalysisResult";

        #endregion

        #region Result name
        // An assumption is that this will be a common and general result name, thus it has to stay here in ResultConstants.cs
        public const string RMS = "RMS";
        /// <summary>
        /// "Pressure" is also the stored text of WellOptimizerThp, and "Temperature" below is the
        /// stored text of WellOptimizerWht, so a string-keyed collection cannot tell these generic
        /// names from those well optimizer entries.
        /// </summary>
        public const string Pressure = "Pressure";
        public const string Temperature = "Temperature";
        public const string Enthalpy = "Enthalpy";
        /// <summary>
        /// Spaced, title-case text, unlike the unspaced quantity names that follow.
        /// </summary>
        public const string PressureAtWellhead = "Pressure at Wellhead";
        /// <summary>
        /// The stock-tank rate names store their own constant names;
        /// "StockTankLiquidVolumeFlowRate" and "StockTankGasVolumeFlowRate" are also the stored
        /// texts of comp_StockTankLiquidVolumeFlowRate and comp_StockTankGasVolumeFlowRate in the
        /// IPR group.
        /// </summary>
        public const string StockTankOilVolumeFlowRate = "StockTankOilVolumeFlowRate";
        public const string StockTankWaterVolumeFlowRate = "StockTankWaterVolumeFlowRate";
        public const string StockTankLiquidVolumeFlowRate = "StockTankLiquidVolumeFlowRate";
        public const string StockTankGasVolumeFlowRate = "StockTankGasVolumeFlowRate";
        public const string StockTankOilMassFlowRate = "StockTankOilMassFlowRate";
        public const string StockTankWaterMassFlowRate = "StockTankWaterMassFlowRate";
        public const string StockTankGasMassFlowRate = "StockTankGasMassFlowRate";
        public const string StockTankMassFlowRate = "StockTankMassFlowRate";
        /// <summary>
        /// Written "FlowRate" with a capital R, whereas the NSAnalysis add-device keys use
        /// "Flowrate"; under case-sensitive comparison those spellings are different keys.
        /// </summary>
        public const string FlowingLiquidVolumeFlowRate = "FlowingLiquidVolumeFlowRate";
        /// <summary>
        /// The in-situ and standard gas rates share the "FlowingGasVolumeFlowRate_" text and differ
        /// only by the suffix after the underscore, so a starts-with match on the shared part finds
        /// both.
        /// </summary>
        public const string FlowingGasVolumeFlowRate_InSitu = "FlowingGasVolumeFlowRate_InSitu";
        public const string FlowingGasVolumeFlowRate_Standard = "FlowingGasVolumeFlowRate_Standard";
        /// <summary>
        /// The ratio names here store their constant names and are distinct from the shorter "GLR"
        /// used in the choke block further down.
        /// </summary>
        public const string StockTankGLR = "StockTankGLR";
        public const string StockTankGOR = "StockTankGOR";
        public const string StockTankLGR = "StockTankLGR";
        public const string StockTankWatercut = "StockTankWatercut";
        public const string FlowingWatercut = "FlowingWatercut";
        public const string StockTankOilDensity = "StockTankOilDensity";
        public const string StockTankGasDensity = "StockTankGasDensity";
        public const string StockTankWaterDensity = "StockTankWaterDensity";
        /// <summary>
        /// The three contaminant keys differ only in the gas symbol at the start of the text.
        /// </summary>
        public const string H2SContaminants = "H2SContaminants";
        public const string CO2Contaminants = "CO2Contaminants";
        public const string N2Contaminants = "N2Contaminants";
        public const string StockTankGasSpecificGravity = "StockTankGasSpecificGravity";
        public const string StockTankOilAPIGravity = "StockTankOilAPIGravity";
        /// <summary>
        /// Three separate erosion ratio texts appear here, "ErosionalVelocityRatio",
        /// "ErosionVelocityRatio" and "ErosionRatio"; none equals another, so code must use the
        /// exact one it expects.
        /// </summary>
        public const string MeanVelocity = "MeanVelocity";
        public const string FluidVelocity = "FluidVelocity";
        public const string LiquidVelocity = "LiquidVelocity";
        public const string GasVelocity = "GasVelocity";
        public const string ErosionVelocity = "ErosionVelocity";
        public const string ErosionalVelocityRatio = "ErosionalVelocityRatio";
        public const string ErosionVelocityRatio = "ErosionVelocityRatio";
        public const string ErosionRatio = "ErosionRatio";

        /// <summary>
        /// Each Max key is its base name with "Max" appended, for example "ErosionVelocityRatio"
        /// becomes "ErosionVelocityRatioMax"; no Max key is built from "ErosionalVelocityRatio" or
        /// "ErosionRatio".
        /// </summary>
        public const string MeanVelocityMax = "MeanVelocityMax";
        public const string FluidVelocityMax = "FluidVelocityMax";
        public const string LiquidVelocityMax = "LiquidVelocityMax";
        public const string GasVelocityMax = "GasVelocityMax";
        public const string ErosionVelocityMax = "ErosionVelocityMax";
        public const string ErosionVelocityRatioMax = "ErosionVelocityRatioMax";
        /// <summary>
        /// Appends "Max" to "Pressure" with no space; it is distinct from the spaced "Erosional
        /// velocity ratio Max" text used by the well optimizer.
        /// </summary>
        public const string PressureMax = "PressureMax";

        // For compressor power, this is common case between PCM and System performance.
        public const string CompressorPower = "CompressorPower";

        // For choke pressure drop, this is common case between PCM and System performance.
        public const string ChokePressureDrop = "ChokePressureDrop";
        
        #region NSAnalysis
        /// <summary>
        /// Value equals the constant name; it has no shared text with the generic equipment
        /// pressure drop keys.
        /// </summary>
        public const string BranchPressureDrop = "BranchPressureDrop";
        /// <summary>
        /// Spaced like HorizontalDistance, so "Total Distance" and "TotalDistance" would be
        /// different keys.
        /// </summary>
        public const string TotalDistance = "Total Distance";

        #region NSAnalysis => node contributions
        /// <summary>
        /// A single generic name; it is distinct from sep_ElevationDifference and
        /// ge_ElevationPressureDrop.
        /// </summary>
        public const string Elevation = "Elevation";
        #endregion
        #region NSAnalysis => add device
        /// <summary>
        /// Uses lower-case "Flowrate", differing only in case from the "FlowRate" spelling of the
        /// generic rate names above.
        /// </summary>
        public const string FlowingOilVolumeFlowrate = "FlowingOilVolumeFlowrate";  
        public const string FlowingWaterVolumeFlowrate = "FlowingWaterVolumeFlowrate";
        /// <summary>
        /// The OGR, WGR and GWR keys complete the stock-tank ratio set alongside GLR, GOR and LGR,
        /// each stored under its own name.
        /// </summary>
        public const string StockTankOGR = "StockTankOGR";
        public const string StockTankWGR = "StockTankWGR";
        public const string StockTankGWR = "StockTankGWR";
        #endregion
        #region NSAnalysis => Choke
        /// <summary>
        /// "BeanSize" is also the stored text of ps_BeanSize and WellOptimizerBeanSize, so the
        /// three constants produce the same key.
        /// </summary>
        public const string BeanSize = "BeanSize";
        public const string OpeningArea = "OpeningArea";
        /// <summary>
        /// Value equals the constant name; the kind of constraint it holds is not fixed here.
        /// </summary>
        public const string ConstraintType = "ConstraintType";
        public const string UpstreamPipeID = "UpstreamPipeID";
        public const string DiameterRatio = "DiameterRatio";
        public const string DischargeCoefficient = "DischargeCoefficient";
        /// <summary>
        /// The three flow coefficient keys differ by the phase word at the start of the text.
        /// </summary>
        public const string BothPhasesFlowCoefficient = "BothPhasesFlowCoefficient";
        public const string GasPhaseFlowCoefficient = "GasPhaseFlowCoefficient";
        public const string LiquidPhaseFlowCoefficient = "LiquidPhaseFlowCoefficient";
        public const string UpstreamHeatCapacityRatio = "UpstreamHeatCapacityRatio";
        /// <summary>
        /// "CriticalPressureRatio" and "PressureRatioCritical" further down are both present with
        /// the words in different order; they are distinct keys and are not interchangeable.
        /// </summary>
        public const string CriticalPressureRatio = "CriticalPressureRatio";
        public const string GasExpansionFactor = "GasExpansionFactor";
        public const string GasExpansionFactorCritical = "GasExpansionFactorCritical";
        public const string UpstreamDensity = "UpstreamDensity";
        /// <summary>
        /// "WaterOilRatio" is spelled out, while "GLR" just below is an abbreviation; both are
        /// stored as written.
        /// </summary>
        public const string WaterOilRatio = "WaterOilRatio";
        public const string GLR = "GLR";
        public const string OilSG = "OilSG";
        public const string WaterSG = "WaterSG";
        /// <summary>
        /// The Critical suffix marks these as separate keys from MassRate and LiquidRate defined
        /// near the end of the choke block.
        /// </summary>
        public const string MassRateCritical = "MassRateCritical";
        public const string LiquidRateCritical = "LiquidRateCritical";
        public const string FlowFactor = "FlowFactor";
        /// <summary>
        /// These upstream and downstream pressure keys are separate texts from the reciprocating
        /// group's SuctionPressure and DischargePressure.
        /// </summary>
        public const string UpstreamPressure = "UpstreamPressure";
        public const string DownstreamPressure = "DownstreamPressure";
        /// <summary>
        /// "PressureDifference" is also the stored text of boos_PressureDifference,
        /// ge_PressureDifference and pcp_PressureDifference, so all four map to one key.
        /// </summary>
        public const string PressureDifference = "PressureDifference";
        /// <summary>
        /// "PressureRatio" is also the stored text of boos_PressureRatio and ge_PressureRatio.
        /// </summary>
        public const string PressureRatio = "PressureRatio";
        public const string PressureDifferenceCritical = "PressureDifferenceCritical";
        public const string UpstreamVelocity = "UpstreamVelocity";
        public const string UpstreamSonicVelocity = "UpstreamSonicVelocity";
        public const string UpstreamMachNumber = "UpstreamMachNumber";
        public const string DownstreamHeatCapacityRatio = "DownstreamHeatCapacityRatio";
        public const string DownstreamDensity = "DownstreamDensity";
        public const string DownstreamVelocity = "DownstreamVelocity";
        public const string DownstreamSonicVelocity = "DownstreamSonicVelocity";
        public const string DownstreamMachNumber = "DownstreamMachNumber";
        /// <summary>
        /// The Critical ratio keys from here on place "Critical" at the end of the text, unlike
        /// CriticalPressureRatio and CriticalFlow's "IsCriticalFlow".
        /// </summary>
        public const string UpstreamVelocityRatioCritical = "UpstreamVelocityRatioCritical";
        public const string DownstreamVelocityRatioCritical = "DownstreamVelocityRatioCritical";
        public const string PressureRatioCritical = "PressureRatioCritical";
        public const string FlowRateRatioCritical = "FlowRateRatioCritical";
        public const string MaxRatioCritical = "MaxRatioCritical";
        /// <summary>
        /// The four derivative keys name the differentiated quantity first and the variable after
        /// "Of", so "InletPressureDerivativeOfFlowrate" and "FlowrateDerivativeOfOutletPressure"
        /// are different quantities with different keys.
        /// </summary>
        public const string InletPressureDerivativeOfOutletPressure = "InletPressureDerivativeOfOutletPressure";
        public const string FlowrateDerivativeOfOutletPressure = "FlowrateDerivativeOfOutletPressure";
        public const string MassRate = "MassRate";
        public const string LiquidRate = "LiquidRate";
        public const string InletPressureDerivativeOfFlowrate = "InletPressureDerivativeOfFlowrate";
        public const string OutletPressureDerivativeOfFlowrate = "OutletPressureDerivativeOfFlowrate";
        public const string Correlation = "Correlation";

        /// <summary>
        /// The stored text adds an "Is" prefix that the constant name lacks, giving
        /// "IsCriticalFlow" and "IsSuperCriticalFlow"; lookups must use the prefixed text.
        /// </summary>
        public const string CriticalFlow = "IsCriticalFlow";
        public const string SuperCriticalFlow = "IsSuperCriticalFlow";
        #endregion
        #region NSAnalysis => Valve
        /// <summary>
        /// "Status" is also the stored text of ps_Status, so the valve and pipe section status keys
        /// coincide.
        /// </summary>
        public const string Position = "Position";
        public const string Status = "Status";
        #endregion
        #region NSAnalysis => Pipe
        public const string Stability = "Stability";
        public const string TotalVolume = "TotalVolume";
        /// <summary>
        /// The Max keys in the pipe block append "Max" after the quantity, matching the pattern of
        /// the velocity Max keys.
        /// </summary>
        public const string ErosionRateMax = "ErosionRateMax";
        public const string CorrosionRateMax = "CorrosionRateMax";
        public const string AsphaltSubCoolMax = "AsphaltSubCoolMax";
        public const string HydrateSubCoolMax = "HydrateSubCoolMax";
        public const string WaxSubCoolMax = "WaxSubCoolMax";
        public const string StockGasHoldup = "StockGasHoldup";
        public const string FlowingGasHoldup = "FlowingGasHoldup";
        public const string OilHoldup = "OilHoldup";
        public const string WaterHoldup = "WaterHoldup";
        public const string LiquidHoldup = "LiquidHoldup";
        /// <summary>
        /// Spaced with a lower-case last word, so it is a separate key from the unspaced
        /// "LiquidHoldup" just above.
        /// </summary>
        public const string LiquidHoldupFraction = "Liquid Holdup fraction";
        #endregion
        #endregion NSAnalysis

        #region IPR
        // reservoir and well properties
        public const string comp_CalculatedDimensionlessFractureConductivity        = "CalculatedDimensionlessFractureConductivity";
        /// <summary>
        /// The comp_ prefix exists only in the constant names; the stored texts are bare quantity
        /// names such as "DimensionlessPressureDrop".
        /// </summary>
        public const string comp_DimensionlessPressureDrop                          = "DimensionlessPressureDrop";
        public const string comp_FractureSkin                                       = "FractureSkin";
        public const string comp_DimensionlessTime                                  = "DimensionlessTime";
        /// <summary>
        /// Two numbered boundary parameters; the digit is the only difference between their texts.
        /// </summary>
        public const string comp_BoundaryParameter1                                 = "BoundaryParameter1";
        public const string comp_BoundaryParameter2                                 = "BoundaryParameter2";
        public const string comp_GasVolumeRateAtResorvoirCondition                  = "GasVolumeRateAtResorvoirCondition";
        public const string comp_LiquidVolumeRateAtResorvoirCondition               = "LiquidVolumeRateAtResorvoirCondition";
        /// <summary>
        /// These density keys carry no "StockTank" prefix, so they are distinct from
        /// StockTankOilDensity and the other stock-tank densities.
        /// </summary>
        public const string comp_GasDensity                                         = "GasDensity";
        public const string comp_LiquidDensity                                      = "LiquidDensity";
        public const string comp_OilDensity                                         = "OilDensity";
        public const string comp_WaterDensity                                       = "WaterDensity";
        public const string comp_TurbulenceCoefficient                              = "TurbulenceCoefficient";
        public const string comp_LiquidFraction                                     = "LiquidFraction";
        /// <summary>
        /// The four formation volume factor keys differ only by the phase word at the start.
        /// </summary>
        public const string comp_GasFormationVolumeFactor                           = "GasFormationVolumeFactor";
        public const string comp_OilFormationVolumeFactor                           = "OilFormationVolumeFactor";
        public const string comp_LiquidFormationVolumeFactor                        = "LiquidFormationVolumeFactor";
        public const string comp_WaterFormationVolumeFactor                         = "WaterFormationVolumeFactor";        
        public const string comp_AverageReservoirPressure                           = "AverageReservoirPressure";
        public const string comp_AverageReservoirTemperature                        = "AverageReservoirTemperature";
        public const string comp_ExternalWellboreRadius                             = "ExternalWellboreRadius";
        public const string comp_GasViscosity                                       = "GasViscosity";
        public const string comp_LiquidViscosity                                    = "LiquidViscosity";
        public const string comp_OilViscosity                                       = "OilViscosity";
        public const string comp_WaterViscosity                                     = "WaterViscosity";
        public const string comp_WaterCutAtReservoirCondition                       = "WaterCutAtReservoirCondition";
        public const string comp_HydrocarbonLiquidMassFlowrate                      = "HydrocarbonLiquidMassFlowrate";
        /// <summary>
        /// "InputTotalMassFlowrate" is also the stored text of addm_InputTotalMassFlowrate, so the
        /// two groups share this key.
        /// </summary>
        public const string comp_InputTotalMassFlowrate                             = "InputTotalMassFlowrate";
        public const string comp_GasZFactor                                         = "GasZFactor";
        public const string comp_WaterSaturation                                    = "WaterSaturation";
        public const string comp_OilRelativePermiability                            = "OilRelativePermiability";
        public const string comp_WaterRelativePermiability                          = "WaterRelativePermiability";
        /// <summary>
        /// Step count, step size and the value itself are three keys sharing the "DeltamP" opening;
        /// a starts-with match on "DeltamP" finds all three.
        /// </summary>
        public const string comp_DeltamPIntegrationSteps                            = "DeltamPIntegrationSteps";
        public const string comp_DeltamPIntegrationStepSize                         = "DeltamPIntegrationStepSize";
        public const string comp_DeltamP                                            = "DeltamP";
        /// <summary>
        /// Mechanical, gas dynamic and liquid dynamic skin are stored as separate keys from the
        /// detailed skin breakdown that follows.
        /// </summary>
        public const string comp_MechanicalSkin                                     = "MechanicalSkin";
        public const string comp_GasDynamicSkin                                     = "GasDynamicSkin";
        public const string comp_LiquidDynamicSkin                                  = "LiquidDynamicSkin";
        public const string comp_AverageLiquidPI                                    = "AverageLiquidPI";
        public const string comp_AverageGasPI                                       = "AverageGasPI";
        public const string comp_TimeToSteadyState                                  = "TimeToSteadyState";
        public const string comp_OilFlowrateAtPTConcerned                           = "OilFlowrateAtPTConcerned";
        public const string comp_WaterFlowrateAtPTConcerned                         = "WaterFlowrateAtPTConcerned";
        /// <summary>
        /// The SkinDueto and TurbulenceCoefficientDueto keys use "Dueto" as one word in both name
        /// and stored text.
        /// </summary>
        public const string comp_TurbulenceCoefficientDuetoPerforation              = "TurbulenceCoefficientDuetoPerforation";
        public const string comp_TurbulenceCoefficientDuetoGravel                   = "TurbulenceCoefficientDuetoGravel";
        public const string comp_SkinDuetoDamagedWellbore                           = "SkinDuetoDamagedWellbore";
        public const string comp_SkinDuetoPerforationGeometry                       = "SkinDuetoPerforationGeometry";
        public const string comp_SkinDuetoCompactedZone                             = "SkinDuetoCompactedZone";
        public const string comp_SkinDuetoGravelPack                                = "SkinDuetoGravelPack";
        public const string comp_SkinDuetoFracPack                                  = "SkinDuetoFracPack";
        public const string comp_SkinDuetoPartialPenetrationAndDeviation            = "SkinDuetoPartialPenetrationAndDeviation";
        public const string comp_SkinDuetoPartialPenetrationOnly                    = "SkinDuetoPartialPenetrationOnly";
        public const string comp_SkinDuetoDeviationOnly                             = "SkinDuetoDeviationOnly";
        /// <summary>
        /// The FracPack skin keys each begin with "FracPack" or with a phase word followed by
        /// "FracPack", so grouping them by prefix needs both forms.
        /// </summary>
        public const string comp_FracPackFractureSkin                               = "FracPackFractureSkin";
        public const string comp_FracPackGravelSkinInAnnulus                        = "FracPackGravelSkinInAnnulus";
        public const string comp_FracPackGravelSkinInPerforatedTunnel               = "FracPackGravelSkinInPerforatedTunnel";
        public const string comp_FracPackFracFaceSkin                               = "FracPackFracFaceSkin";
        public const string comp_FracPackFracChokeSkin                              = "FracPackFracChokeSkin";
        public const string comp_GasFracPackDynamicSkinInAnnulus                    = "GasFracPackDynamicSkinInAnnulus";
        public const string comp_OilFracPackDynamicSkinInAnnulus                    = "OilFracPackDynamicSkinInAnnulus";
        public const string comp_GasFracPackDynamicSkinInTunnel                     = "GasFracPackDynamicSkinInTunnel";
        public const string comp_OilFracPackDynamicSkinInTunnel                     = "OilFracPackDynamicSkinInTunnel";
        /// <summary>
        /// Gas and oil dynamic skin keys come in pairs that differ only by the leading phase word;
        /// "GasDynamicSkinInCrushedZone" has no oil counterpart in this list.
        /// </summary>
        public const string comp_GasDynamicSkinDamagedZone                          = "GasDynamicSkinDamagedZone";
        public const string comp_OilDynamicSkinDamagedZone                          = "OilDynamicSkinDamagedZone";
        public const string comp_GasDynamicSkinReservoir                            = "GasDynamicSkinReservoir";
        public const string comp_OilDynamicSkinReservoir                            = "OilDynamicSkinReservoir";
        public const string comp_GasDynamicSkinGravelPack                           = "GasDynamicSkinGravelPack";
        public const string comp_OilDynamicSkinGravelPack                           = "OilDynamicSkinGravelPack";
        public const string comp_GasDynamicSkinInCrushedZone                        = "GasDynamicSkinInCrushedZone";
        /// <summary>
        /// These three keys open with "TubulentSkinDueto"; they share no prefix with the
        /// TurbulenceCoefficient keys above.
        /// </summary>
        public const string comp_TubulentSkinDuetoPerforation                       = "TubulentSkinDuetoPerforation";
        public const string comp_TubulentSkinDuetoGravelPack                        = "TubulentSkinDuetoGravelPack";
        public const string comp_TubulentSkinDuetoDamagedWellbore                   = "TubulentSkinDuetoDamagedWellbore";
        public const string comp_EffectivePermeability                              = "EffectivePermeability";
        public const string comp_SkinDepRate                                        = "SkinDepRate";
        /// <summary>
        /// The stored text matches the constant name exactly, including its spelling.
        /// </summary>
        public const string comp_IsDymanicSkinCalculated                            = "IsDymanicSkinCalculated";
        /// <summary>
        /// Value equals the constant name; used as a flag key judging by the "Is" prefix, but its
        /// meaning is not fixed here.
        /// </summary>
        public const string comp_IsWelcplCalled                                     = "IsWelcplCalled";
        public const string comp_InstantaneousPI                                    = "InstantaneousPI";

        //completion
        public const string comp_AbsoluteOpenFlowPotential                          = "AbsoluteOpenFlowPotential";
        /// <summary>
        /// "InletPressure" is also the stored text of sep_InletPressure and fmd_InletPressure, and
        /// the completion outlet key's "OutletPressure" is shared with boos_OutletPressure,
        /// fmd_OutletPressure and recip_OutletPressure.
        /// </summary>
        public const string comp_CompletionInletPressure                            = "InletPressure";
        /// <summary>
        /// "InletTemperature" is also the stored text of sep_InletTemperature.
        /// </summary>
        public const string comp_InletTemperature                                   = "InletTemperature";
        public const string comp_InletEnthalpy                                      = "InletEnthalpy";
        public const string comp_CompletionOutletPressure                           = "OutletPressure";
        /// <summary>
        /// The Original keys keep "Original" in the text, so they stay apart from the plain
        /// completion outlet pressure and flowrate keys.
        /// </summary>
        public const string comp_OriginalCompletionOutletPressure                   = "OriginalCompletionOutletPressure";
        public const string comp_OriginalFlowrate                                   = "OriginalFlowrate";
        public const string comp_BubblePointPressureAtReservoirTemperature          = "BubblePointPressureAtReservoirTemperature";
        public const string comp_StaticReservoirPressure                            = "StaticReservoirPressure";
        /// <summary>
        /// The constant name says Completion but the stored text is just "FlowingPressure", and
        /// likewise "FlowingTemperature" below.
        /// </summary>
        public const string comp_CompletionFlowingPressure                          = "FlowingPressure";
        public const string comp_CompletionFlowingTemperature                       = "FlowingTemperature";
        /// <summary>
        /// "Flowrate" is also the stored text of recip_Flowrate; "FlowrateType" below is a
        /// separate, longer key.
        /// </summary>
        public const string comp_Flowrate                                           = "Flowrate";
        public const string comp_FlowrateType                                       = "FlowrateType";
        /// <summary>
        /// The stored text is longer than the constant name, adding "IntoCompletion"; only
        /// "IsInjectingIntoCompletion" matches.
        /// </summary>
        public const string comp_IsInjecting                                        = "IsInjectingIntoCompletion";
        public const string comp_IsFCVPresent                                       = "IsFCVPresent";
        /// <summary>
        /// The Aggregate keys prefix the text with "Aggregate", keeping them distinct from the
        /// plain flowing, inlet and outlet pressure keys.
        /// </summary>
        public const string comp_AggregateFlowingPressure                           = "AggregateFlowingPressure";
        public const string comp_AggregateInletPressure                             = "AggregateInletPressure";
        public const string comp_AggregateOutletPressure                            = "AggregateOutletPressure";

        //FCV
        public const string comp_FCVInletPressure                                   = "FCVInletPressure";
        /// <summary>
        /// The FCV keys keep "FCV" in their stored text, so "FCVInletPressure" does not collide
        /// with the bare "InletPressure" used elsewhere.
        /// </summary>
        public const string comp_FCVOutletPressure                                  = "FCVOutletPressure";
        public const string comp_FCVPosition                                        = "FCVPosition";
        public const string comp_FCVShutMode                                        = "FCVShutMode";
        public const string comp_FCVBeanDiameter                                    = "FCVBeanDiameter";
        public const string comp_FCVBeanArea                                        = "FCVBeanArea";
        public const string comp_FCVMaxFlowrate                                     = "FCVMaxFlowrate";
        public const string comp_FCVMaxFlowrateType                                 = "FCVMaxFlowrateType";
        public const string comp_FCVPressureDifference                              = "FCVPressureDifference";
        /// <summary>
        /// Pressure and temperature difference keys here are FCV-prefixed, unlike
        /// boos_TemperatureDifference and ge_TemperatureDifference.
        /// </summary>
        public const string comp_FCVTemperatureDifference                           = "FCVTemperatureDifference";

        //ASFC
        public const string comp_StockTankLiquidVolumeFlowRate                      = "StockTankLiquidVolumeFlowRate";
        /// <summary>
        /// This key and its liquid counterpart share text with the generic
        /// StockTankGasVolumeFlowRate and StockTankLiquidVolumeFlowRate constants.
        /// </summary>
        public const string comp_StockTankGasVolumeFlowRate                         = "StockTankGasVolumeFlowRate";
        public const string comp_TotalMassFlowrate                                  = "TotalMassFlowrate";
        /// <summary>
        /// The Completion-prefixed rate keys differ from the plain ones above only by the leading
        /// "Completion" in the text.
        /// </summary>
        public const string comp_CompletionStockTankLiquidVolumeFlowRate            = "CompletionStockTankLiquidVolumeFlowRate";
        public const string comp_CompletionStockTankGasVolumeFlowRate               = "CompletionStockTankGasVolumeFlowRate";
        public const string comp_CompletionTotalMassFlowrate                        = "CompletionTotalMassFlowrate";

        
        #endregion IPR

        #region BOOS
        /// <summary>
        /// "Power" is also the stored text of ge_Power, fmd_Power, recip_Power and pcp_Power, so
        /// all five constants produce one key.
        /// </summary>
        public const string boos_power                                              = "Power";        
        /// <summary>
        /// "Speed" is also the stored text of fmd_Speed, recip_Speed and WellOptimizerEspSpeed.
        /// </summary>
        public const string boos_speed                                              = "Speed";
        public const string boos_speedRpm                                           = "SpeedRpm";
        /// <summary>
        /// The stored text includes parentheses with no space, "Speed(fraction)", and must be
        /// matched character for character.
        /// </summary>
        public const string boos_speedPercent                                       = "Speed(fraction)";
        public const string boos_PressureDifference                                 = "PressureDifference";
        /// <summary>
        /// "TemperatureDifference" is also the stored text of ge_TemperatureDifference.
        /// </summary>
        public const string boos_TemperatureDifference                              = "TemperatureDifference";
        /// <summary>
        /// "TotalVolumeRate" is also the stored text of fmd_TotalVolumeRate.
        /// </summary>
        public const string boos_TotalVolumeRate                                    = "TotalVolumeRate";
        public const string boos_GasVolumeFraction                                  = "GasVolumeFraction";
        public const string boos_OutletPressure                                     = "OutletPressure";
        /// <summary>
        /// "CompressorPower" is also the stored text of the generic CompressorPower constant.
        /// </summary>
        public const string boos_CompressorPower                                    = "CompressorPower";
        public const string boos_CompressorEfficiency                               = "CompressorEfficiency";
        public const string boos_PumpPower                                          = "PumpPower";
        public const string boos_PumpEfficiency                                     = "PumpEfficiency";
        /// <summary>
        /// "Route" and "LimitedBy" are also the stored texts of the fmd_ and recip_ constants with
        /// the same suffixes.
        /// </summary>
        public const string boos_Route                                              = "Route";                                          
        public const string boos_LimitedBy                                          = "LimitedBy";
        public const string boos_PressureRatio                                      = "PressureRatio";
        /// <summary>
        /// These two cooler duty keys sit in the BOOS region but carry no boos_ prefix in their
        /// names; their stored text equals the names.
        /// </summary>
        public const string UpstreamCoolerDuty                                      = "UpstreamCoolerDuty";
        public const string DownstreamCoolerDuty                                    = "DownstreamCoolerDuty";
        #endregion BOOS

        #region Generic equipment
        /// <summary>
        /// The ge_ prefix is only in the names; "ChokePressureDrop" here is the same text as the
        /// generic ChokePressureDrop constant.
        /// </summary>
        public const string ge_FrictionPressureDrop                                 = "FrictionPressureDrop";
        public const string ge_ElevationPressureDrop                                = "ElevationPressureDrop";
        public const string ge_StaticPressureDrop                                   = "StaticPressureDrop";
        public const string ge_ChokePressureDrop                                    = "ChokePressureDrop";
        public const string ge_Power                                                = "Power";
        public const string ge_Duty                                                 = "Duty";
        public const string ge_PressureDifference                                   = "PressureDifference";
        public const string ge_TemperatureDifference                                = "TemperatureDifference";
        public const string ge_EnthalpyDifference                                   = "EnthalpyDifference";
        public const string ge_EntropyDifference                                    = "EntropyDifference";
        /// <summary>
        /// "EfficiencyPercent" is also the stored text of fmd_EfficiencyPercent; recip_Efficiency
        /// and pcp_TotalEfficiency use different texts.
        /// </summary>
        public const string ge_EfficiencyPercent                                    = "EfficiencyPercent";
        public const string ge_EquipmentType                                        = "EquipmentType";
        public const string ge_InputTemperature                                     = "InputTemperature";
        public const string ge_PressureRatio                                        = "PressureRatio";
        #endregion Generic equipment

        #region Separator
        /// <summary>
        /// The two fluid handle keys store their constant names' suffixes and differ only in the
        /// first word.
        /// </summary>
        public const string sep_DiscardFluidHandle                                  = "DiscardFluidHandle";
        public const string sep_HeepFluidHandle                                     = "HeepFluidHandle";
        /// <summary>
        /// Keeps "Removed" in its text, while the liquid, gas and water removal keys below store
        /// "Discarded" instead.
        /// </summary>
        public const string sep_MassRateRemoved                                     = "MassRateRemoved";
        public const string sep_KeepStreamDensity                                   = "KeepStreamDensity";
        public const string sep_ElevationDifference                                 = "ElevationDifference";
        /// <summary>
        /// Inlet pressure and temperature here share text with the completion and multistage inlet
        /// keys.
        /// </summary>
        public const string sep_InletPressure                                       = "InletPressure";
        public const string sep_InletTemperature                                    = "InletTemperature";
        public const string sep_PressureDrop                                        = "PressureDrop";
        public const string sep_TemperatureDrop                                     = "TemperatureDrop";
        /// <summary>
        /// The constant name says Removed but the stored text starts with "Discarded", for example
        /// "DiscardedLiquidRate"; comparisons use the stored text.
        /// </summary>
        public const string sep_LiquidRateRemoved                                   = "DiscardedLiquidRate";
        public const string sep_GasRateRateRemoved                                  = "DiscardedGasRate";
        public const string sep_WaterRateRateRemoved                                = "DiscardedWaterRate";
        #endregion Separator

        #region Injector
        /// <summary>
        /// The injctr_ prefix is only in the names; most stored texts repeat the rest of the name
        /// exactly.
        /// </summary>
        public const string injctr_ArtificialLiftFlowrateConversionFactor              = "ArtificialLiftFlowrateConversionFactor";
        public const string injctr_ArtificialLiftFlowrateType                          = "ArtificialLiftFlowrateType";
        /// <summary>
        /// Pressure and temperature keys come in pairs for the casing head and the injection point,
        /// each with its own full text.
        /// </summary>
        public const string injctr_InjectionGasPressureAtCasingHead                    = "InjectionGasPressureAtCasingHead";
        public const string injctr_InjectionGasPressureAtInjectionPoint                = "InjectionGasPressureAtInjectionPoint";
        public const string injctr_InjectionGasTemperatureAtInjectionPoint             = "InjectionGasTemperatureAtInjectionPoint";
        public const string injctr_InjectionGasTemperatureAtCasingHead                 = "InjectionGasTemperatureAtCasingHead";
        public const string injctr_InjectionFluidStockTankLiquidRate                   = "InjectionFluidStockTankLiquidRate";
        public const string injctr_InjectionFluidStockTankGasRate                      = "InjectionFluidStockTankGasRate";
        public const string injctr_InjectionFluidStockTankMassRate                     = "InjectionFluidStockTankMassRate";
        public const string injctr_InjectionPortDepth                                  = "InjectionPortDepth";
        public const string injctr_PressureDifferenceAcrossInjectionPort               = "PressureDifferenceAcrossInjectionPort";
        public const string injctr_TemperatureDifferenceAcrossInjectionPort            = "TemperatureDifferenceAcrossInjectionPort";
        public const string injctr_InjectionFluidTemperature                           = "InjectionFluidTemperature";
        public const string injctr_InjectionFluidEnthalpy                              = "InjectionFluidEnthalpy";
        public const string injctr_InjectionFluidGasSpecificGravity                    = "InjectionFluidGasSpecificGravity";
        public const string injctr_ProductionFluidTemperature                          = "ProductionFluidTemperature";
        public const string injctr_MixedFluidTemperature                               = "MixedFluidTemperature";
        public const string injctr_TubingPressure                                      = "TubingPressure";
        public const string injctr_SurfaceChokeDiameter                                = "SurfaceChokeDiameter";
        public const string injctr_SurfaceInjectionPressure                            = "SurfaceInjectionPressure";
        public const string injctr_LimitRatio                                          = "LimitRatio";
        public const string injctr_CoiledTubingInjectionPressure                       = "CoiledTubingInjectionPressure";
        public const string injctr_FluidHandleString                                   = "FluidHandleString";
        /// <summary>
        /// The stored text adds "Valve" in front, giving "ValvePortDiameter", which is longer than
        /// the constant name's suffix.
        /// </summary>
        public const string injctr_PortDiameter                                        = "ValvePortDiameter";
        public const string injctr_ValveType                                           = "ValveType";
        public const string injctr_ValveOperationMode                                  = "ValveOperationMode";
        /// <summary>
        /// The stored text appends "Area" to the name's suffix, giving "ValvePortToBellowArea".
        /// </summary>
        public const string injctr_ValvePortToBellow                                   = "ValvePortToBellowArea";
        public const string injctr_ValveDischargeCoefficient                           = "ValveDischargeCoefficient";
        public const string injctr_ValvePtro                                           = "ValvePtro";
        /// <summary>
        /// "ValveDomePressure" differs from ValveDomePressureName's "ValveDomePressureName" in the
        /// gas lift design group, and likewise for the spring and opening pressure keys, so the
        /// injector and design results use separate keys.
        /// </summary>
        public const string injctr_ValveDomePressure                                   = "ValveDomePressure";
        public const string injctr_ValveOpeningPressure                                = "ValveOpeningPressure";
        public const string injctr_ValveClosingPressure                                = "ValveClosingPressure";
        public const string injctr_ValveStatus                                         = "ValveStatus";
        public const string injctr_ValvePositionStatus                                 = "ValvePositionStatus";
        public const string injctr_ValveGasRateNoThrottling                            = "ValveGasRateNoThrottling";
        /// <summary>
        /// The stored text drops the "Valve" word, giving "GasRateMax".
        /// </summary>
        public const string injctr_ValveGasRateMax                                     = "GasRateMax";
        public const string injctr_TuningFactor                                        = "TuningFactor";
        public const string injctr_ValveDomeTemperature                                = "ValveDomeTemperature";
        /// <summary>
        /// Distinct from ValveSpringPressureName, whose text ends in "Name".
        /// </summary>
        public const string injctr_ValveSpringPressure                                 = "ValveSpringPressure";
        public const string injctr_InjectionType                                       = "InjectionType";
        public const string injctr_InjectionFluidName                                  = "InjectionFluidName";   
        #endregion Injector

        #region PipeSection
        /// <summary>
        /// "Depth" is a bare word shared by no other constant here; BeanSize and Status in this
        /// block share text with other groups.
        /// </summary>
        public const string ps_Depth                                                = "Depth";
        public const string ps_BeanSize                                             = "BeanSize";
        public const string ps_IsDifferentiallyTrapped                              = "IsDifferentiallyTrapped";
        public const string ps_IsOpened                                             = "IsOpened";
        public const string ps_Status                                               = "Status";
        #endregion PipeSection

        #region FFA multistage detail
        /// <summary>
        /// The multistage keys share many texts with other groups: "Speed", "Power", "Head",
        /// "Route", "LimitedBy", "CurveName", "OutletPressure" and "InletPressure" all appear under
        /// other prefixes as well.
        /// </summary>
        public const string fmd_Speed                                               = "Speed";
        public const string fmd_Power                                               = "Power";        
        /// <summary>
        /// "SurfacePower" is its own key and does not collide with the bare "Power".
        /// </summary>
        public const string fmd_SurfacePower                                        = "SurfacePower";
        public const string fmd_Head                                                = "Head";
        /// <summary>
        /// The four pressure difference keys use "Difference", whereas the generic equipment group
        /// uses "Drop" for friction, elevation and static parts.
        /// </summary>
        public const string fmd_FrictionPressureDifference                          = "FrictionPressureDifference";
        public const string fmd_ElevationPressureDifference                         = "ElevationPressureDifference";
        public const string fmd_StaticPressureDifference                            = "StaticPressureDifference";
        public const string fmd_TotalPressureDifference                             = "TotalPressureDifference";
        public const string fmd_EfficiencyPercent                                   = "EfficiencyPercent";
        public const string fmd_SuctionInletGasVolumePercent                        = "SuctionInletGasVolumePercent";
        public const string fmd_FluidMeanDensity                                    = "FluidMeanDensity";
        /// <summary>
        /// The four viscosity correlation factor keys differ only by the last word, the quantity
        /// being corrected.
        /// </summary>
        public const string fmd_ViscosityCorrelationFactorForEfficiency             = "ViscosityCorrelationFactorForEfficiency";
        public const string fmd_ViscosityCorrelationFactorForFlowrate               = "ViscosityCorrelationFactorForFlowrate";
        public const string fmd_ViscosityCorrelationFactorForHead                   = "ViscosityCorrelationFactorForHead";
        public const string fmd_ViscosityCorrelationFactorForPower                  = "ViscosityCorrelationFactorForPower";
        public const string fmd_SuctionPressureDownstreamOfInletChoke               = "SuctionPressureDownstreamOfInletChoke";
        /// <summary>
        /// Lower-case stored text, exactly "dpoutdpin" and "dpoutdq"; the choke block spells
        /// similar ideas out in full, so these are different keys.
        /// </summary>
        public const string fmd_dpoutdpin                                           = "dpoutdpin";
        public const string fmd_dpoutdq                                             = "dpoutdq";
        public const string fmd_Stages                                              = "Stages";
        /// <summary>
        /// The "Is" flag keys from here store their full names, including the "Is" prefix.
        /// </summary>
        public const string fmd_IsStonewallLimitExceeded                            = "IsStonewallLimitExceeded";
        public const string fmd_IsFlowRateBeyondCurveMaxRate                        = "IsFlowRateBeyondCurveMaxRate";
        public const string fmd_IsPressureReductionPerStage                         = "IsPressureReductionPerStage";
        /// <summary>
        /// "DifferentialTemperature" is also the stored text of recip_DifferentialTemperature.
        /// </summary>
        public const string fmd_DifferentialTemperature                             = "DifferentialTemperature";
        public const string fmd_OutletPressure                                      = "OutletPressure";
        public const string fmd_InletPressure                                       = "InletPressure";
        public const string fmd_Route                                               = "Route";
        public const string fmd_LimitedBy                                           = "LimitedBy";
        public const string fmd_CurveName                                           = "CurveName";
        /// <summary>
        /// Flowing rate keys pair inlet and outlet versions; there is an inlet liquid key but no
        /// outlet liquid key in this list.
        /// </summary>
        public const string fmd_InletFlowingGasRate                                 = "InletFlowingGasRate";
        public const string fmd_OutletFlowingGasRate                                = "OutletFlowingGasRate";
        public const string fmd_InletTotalFlowingRate                               = "InletTotalFlowingRate";
        public const string fmd_OutletTotalFlowingRate                              = "OutletTotalFlowingRate";
        public const string fmd_InletFlowingLiquidRate                              = "InletFlowingLiquidRate";
        public const string fmd_CompressorHead                                      = "CompressorHead";
        public const string fmd_IsUsingCurve                                        = "IsUsingCurve";
        public const string fmd_TotalVolumeRate                                     = "TotalVolumeRate";
        /// <summary>
        /// The motor and cable keys store their names with the "Motor" or "Cable" prefix kept in
        /// the text.
        /// </summary>
        public const string fmd_MotorLoad                                           = "MotorLoad";
        public const string fmd_MotorEfficiency                                     = "MotorEfficiency";
        public const string fmd_MotorCurrent                                        = "MotorCurrent";
        public const string fmd_MotorVoltage                                        = "MotorVoltage";
        public const string fmd_MotorPowerFactor                                    = "MotorPowerFactor";
        public const string fmd_CableVoltageDrop                                    = "CableVoltageDrop";
        #endregion FFA multistage detail

        #region Recip
        /// <summary>
        /// Most recip keys share text with the booster or multistage groups;
        /// "DifferentialPressure", "SuctionPressure" and "DischargePressure" do not.
        /// </summary>
        public const string recip_LimitedBy                                         = "LimitedBy";
        public const string recip_Power                                             = "Power";
        public const string recip_OutletPressure                                    = "OutletPressure";
        public const string recip_DifferentialPressure                              = "DifferentialPressure";
        public const string recip_DifferentialTemperature                           = "DifferentialTemperature";
        /// <summary>
        /// "Efficiency" alone is its own key, separate from "EfficiencyPercent" and
        /// "TotalEfficiency".
        /// </summary>
        public const string recip_Efficiency                                        = "Efficiency";
        public const string recip_Route                                             = "Route";
        public const string recip_CurveName                                         = "CurveName";
        public const string recip_Speed                                             = "Speed";
        public const string recip_Flowrate                                          = "Flowrate";
        public const string recip_SuctionPressure                                   = "SuctionPressure";
        public const string recip_DischargePressure                                 = "DischargePressure";
        #endregion Recip

        #region Horizontal completion
        /// <summary>
        /// The hcomp_ keys store bare texts; "StockTankLiquidRate" and "StockTankGasRate" differ
        /// from the "StockTankLiquidVolumeFlowRate" style of the generic rates.
        /// </summary>
        public const string hcomp_StaticBHP                                        = "StaticBHP";
        public const string hcomp_HeelDrawdown                                     = "HeelDrawdown";
        public const string hcomp_ToeDrawdown                                      = "ToeDrawdown";
        public const string hcomp_StaticBHT                                        = "StaticBHT";
        public const string hcomp_FlowingBHT                                        = "FlowingBHT";
        public const string hcomp_StockTankLiquidRate                               = "StockTankLiquidRate";
        public const string hcomp_StockTankGasRate                                   = "StockTankGasRate";
        /// <summary>
        /// "MassFlowrate" with lower-case r; it is distinct from "TotalMassFlowrate" and
        /// "InputTotalMassFlowrate".
        /// </summary>
        public const string hcomp_MassFlowrate                                       = "MassFlowrate";
        #endregion Horizontal completion

        #region AFDD
        /// <summary>
        /// Input and output keys come in matching pairs differing only by the opening word, so each
        /// input text has an output text of the same shape.
        /// </summary>
        public const string addm_InputTotalMassFlowrate                              = "InputTotalMassFlowrate";
        public const string addm_InputLiquidFlowrate                                 = "InputLiquidFlowrate";
        public const string addm_InputGasFlowrate                                    = "InputGasFlowrate";
        public const string addm_InputOilFlowrate                                    = "InputOilFlowrate";
        public const string addm_InputWaterFlowrate                                  = "InputWaterFlowrate";
        public const string addm_OutputTotalMassFlowrate                             = "OutputTotalMassFlowrate";
        public const string addm_OutputLiquidFlowrate                                = "OutputLiquidFlowrate";
        public const string addm_OutputGasFlowrate                                   = "OutputGasFlowrate";
        public const string addm_OutputOilFlowrate                                   = "OutputOilFlowrate";
        public const string addm_OutputWaterFlowrate                                 = "OutputWaterFlowrate";
        #endregion AFDD

        #region PCP
        /// <summary>
        /// "Head" is also the stored text of fmd_Head, and "Power" is shared with the other power
        /// keys.
        /// </summary>
        public const string pcp_Head                                                = "Head";
        public const string pcp_PressureDifference                                  = "PressureDifference";    
        public const string pcp_TotalEfficiency                                     = "TotalEfficiency";
        public const string pcp_Power                                               = "Power";
        public const string pcp_Torque                                              = "Torque";
        /// <summary>
        /// "WorkingSpeed" is a separate key from the plain "Speed" used by several other groups.
        /// </summary>
        public const string pcp_WorkingSpeed                                        = "WorkingSpeed";            
        #endregion PCP

        #region GasliftDesign

        #region Grid table
        /// <summary>
        /// The grid table keys are inconsistent about the "Name" suffix: some stored texts keep it,
        /// as in "AlphaVariableName", and others drop it, as in "InjectionPressure", so the stored
        /// text must be used rather than the constant name.
        /// </summary>
        public const string InjectionPressureName = "InjectionPressure";
        public const string AlphaVariableName = "AlphaVariableName";
        public const string InjectionPressureDepthName = "InjectionPressureDepth";
        public const string TubingPressureDepthName = "TubingPressureDepth";
        /// <summary>
        /// Unlike its neighbours, the stored text is spaced, "Production Pressure Name".
        /// </summary>
        public const string ProductionPressureName = "Production Pressure Name";
        public const string LiquidProductionRateName = "LiquidProductionRateName";
        public const string InjectionTemperatureName = "InjectionTemperature";
        public const string InjectionTemperatureDepthName = "InjectionTemperatureDepth";
        public const string ProductionTemperatureName = "ProductionTemperature";
        /// <summary>
        /// The stored text has unusual casing at the end, and case-sensitive comparison treats it
        /// as written.
        /// </summary>
        public const string ProductionTemperatureDepthName = "ProductionTemperaturedEPTH";
        public const string AmbientTemperatureName = "AmbientTemperature";
        public const string AmbientTemperatureDepthName = "AmbientTemperatureDepth";
        public const string InjectionAmbientTemperatureName = "InjectionAmbientTemperature";
        public const string WellheadDepthName = "WellheadDepthName";
        public const string KickoffPressureName = "KickoffPressure";
        public const string KickoffPressureDepthName = "KickoffPressureDepth";
        public const string LiquidLevelPressureName = "LiquidLevelPressure";
        public const string LiquidLevelPressureDepthName = "LiquidLevelPressureDepth";
        public const string GradientLinePressureName = "GradientLinePressureName";
        public const string GradientLineDepthName = "GradientLineDepthName";
        /// <summary>
        /// The PpMax keys extend the gradient line keys with "PpMax" before "Name", keeping them
        /// apart from the plain gradient line keys.
        /// </summary>
        public const string GradientLinePressurePpMaxName = "GradientLinePressurePpMaxName";
        public const string GradientLineDepthPpMaxName = "GradientLineDepthPpMaxName";
        public const string ProductionRateDepthName = "ProductionRateDepth";
        public const string DeepestInjectionPointName = "DeepestInjectionPoint";
        public const string EquilibriumPressureName = "EquilibriumPressureName";
        public const string EquilibriumPressureDepthName = "EquilibriumPressureDepthName";

        /// <summary>
        /// The valve grid keys mostly keep "Name" in their text; "ValveMDName" stores just
        /// "ValveMD".
        /// </summary>
        public const string ValveDepthName = "ValveDepthName";
        public const string ValveLocatingTVDName = "ValveLocatingTVDName";
        public const string ValveLocatingPressureName = "ValveLocatingPressureName";
        public const string ValveTransferTVDName = "ValveTransferTVDName";
        public const string ValveTransferPressureName = "ValveTransferPressureName";
        public const string ValvePtoMinTVDName = "ValvePtoMinTVDName";
        public const string ValvePtoMinPressureName = "ValvePtoMinPressureName";
        public const string ValvePtoMaxTVDName = "ValvePtoMaxTVDName";
        public const string ValvePtoMaxPressureName = "ValvePtoMaxPressureName";
        public const string ValveMDName = "ValveMD";
        public const string ValveUniqueIDName = "ValveUniqueIDName";
        /// <summary>
        /// Spaced text with plural first word, "Results Vectors".
        /// </summary>
        public const string ResultVectorsName = "Results Vectors";

        #endregion GridTable

        /// <summary>
        /// From here the gas lift design labels are mostly spaced, readable phrases such as "Valve
        /// opening pressure", mixed with joined keys ending in "Name"; each differs from the
        /// injector group's joined valve keys.
        /// </summary>
        public const string ValvePtroName                                           = "Valve Ptro";
        public const string ValvePtrdName                                           = "Valve Ptrd";
        
        /// <summary>
        /// "Valve operating pressure" is lower-case after the first word, while "Valve Closing
        /// pressure" capitalises the second word; each is matched as written.
        /// </summary>
        public const string ValveOperatingPressureName                               = "Valve operating pressure";
        public const string ValveClosingPressureName                                 = "Valve Closing pressure";
        public const string ValveDomePressureName                                   = "ValveDomePressureName";
        public const string ValveOpeningPressureName                                 = "Valve opening pressure";
        public const string ValveClosingSurfacePressureName                          = "Valve Closing surface pressure";
        public const string ValveOpeningSurfacePressureName                          = "Valve opening surface pressure";
        public const string ValveTemperatureName                                    = "Valve temperature";
        public const string ValveTemperatureAmbientName                              = "ValveTemperatureAmbientName";
        public const string ValveTemperatureInjectionName                            = "ValveTemperatureInjectionName";
        public const string ValveTemperatureProductionName                           = "ValveTemperatureProductionName";
        /// <summary>
        /// The stored text here is matched exactly as spelled, including its last word.
        /// </summary>
        public const string ValveInjectionPressureName                               = "Valve Injection proessue";
        public const string ValveInProductionPressureName                            = "Valve Production proessue";
        public const string ValveGasRateNoThrottlingName                             = "Valve Gas Rate No Throttling";
        public const string ValveActualUnloadingGasInjectionRate                     = "Valve ActualUnloadingGasInjectionRate";
        public const string ValveActualUnloadingLiquidRate                           = "Valve ActualUnloadingLiquidRate";
        public const string ValveManufacturerName                                    = "ValveManufacturerName";
        public const string ValveSeriesName                                          = "ValveSeriesName";
        public const string ValveSizeName                                            = "ValveSizeName";
        public const string ValveTypeName                                            = "ValveTypeName";
        public const string ValveSystemName                                          = "ValveSystemName";
        /// <summary>
        /// Joined text ending in "Name"; it sits among the spaced valve labels but follows the
        /// joined style.
        /// </summary>
        public const string GasliftDesignPdfReportName                                = "GasliftDesignPdfReportName";
        public const string IsWellMultiPointing                                     = "IsWellMultiPointing";
        public const string ValveOpenCloseStatusName                                 = "Valve Open Close Status";

        /// <summary>
        /// These design-level labels mix spaced phrases such as "Injection gas rate" with joined
        /// keys such as "SuccessName".
        /// </summary>
        public const string DesignMethodName                                        = "Design method";
        public const string OperatingValveTypeName                                  = "OperatingValveTypeName";
        public const string ProductionRateName                                      = "Production rate";
        public const string ReservoirPressureName                                   = "Reservoir pressure";
        public const string SuccessName                                             = "SuccessName";
        public const string KickoffPressureRequiresName                              = "KickoffPressureRequiresName";
        public const string InjectionGasRateName                                    = "Injection gas rate";
        public const string InjectionGasPressureName                                = "Injection gas pressure";
        /// <summary>
        /// Both keys store text ending in "Name", separate from injctr_ValveSpringPressure.
        /// </summary>
        public const string ValveSpringPressureName                                         = "ValveSpringPressureName";
        public const string ValveUseClosePressureName                                       = "ValveUseClosePressureName";
        #endregion GasliftDesign

        #region WellOptimizer

        /// <summary>
        /// The two result keys share the "WellOptimizerResult" opening; a starts-with match on the
        /// first also finds "WellOptimizerResultTotals".
        /// </summary>
        public const string WellOptimizerResult = "WellOptimizerResult";
        public const string WellOptimizerResultTotals = "WellOptimizerResultTotals";

        /// <summary>
        /// The rate labels are spaced readable phrases, while the matching Diff keys are joined
        /// names, so each rate and its Diff never share text.
        /// </summary>
        public const string WellOptimizerGasliftRate = "Injection gas flowrate";
        public const string WellOptimizerTotalGasRate = "Total gas rate";
        public const string WellOptimizerTotalGasRateDiff = "WellOptimizerTotalGasRateDiff";
        public const string WellOptimizerTotalGasRateInjected = "WellOptimizerTotalGasRateInjected";

        /// <summary>
        /// "Stock-tank gas flowrate" uses a hyphen and lower case, unlike the joined
        /// StockTankGasVolumeFlowRate key.
        /// </summary>
        public const string WellOptimizerGasRate = "Stock-tank gas flowrate";
        public const string WellOptimizerOilRate = "Stock-tank oil flowrate";
        public const string WellOptimizerOilRateDiff = "WellOptimizerOilRateDiff";

        public const string WellOptimizerLiquidRate = "Stock-tank liquid flowrate";
        public const string WellOptimizerLiquidRateDiff = "WellOptimizerLiquidRateDiff";

        public const string WellOptimizerWaterRate = "Stock-tank water flowrate";
        public const string WellOptimizerWaterRateDiff = "WellOptimizerWaterRateDiff";

        /// <summary>
        /// "Pressure" and "Temperature" are the same texts as the generic Pressure and Temperature
        /// constants, so those entries coincide in any string-keyed store.
        /// </summary>
        public const string WellOptimizerThp = "Pressure";
        public const string WellOptimizerWht = "Temperature";
        public const string WellOptimizerChp = "Casing head pressure";
        /// <summary>
        /// "Erosional velocity ratio Max" is the spaced label with "Max" appended; it differs from
        /// ErosionVelocityRatioMax.
        /// </summary>
        public const string WellOptimizerEvrMax = "Erosional velocity ratio Max";
        public const string WellOptimizerEvr = "Erosional velocity ratio";
        public const string WellOptimizerDrawdown = "Drawdown";
        public const string WellOptimizerBubblePointMargin = "Bubble point margin";
        public const string WellOptimizerEspPower = "Pumping power";
        /// <summary>
        /// "Speed" matches several equipment speed keys, and "BeanSize" below matches the choke and
        /// pipe section keys.
        /// </summary>
        public const string WellOptimizerEspSpeed = "Speed";
        public const string WellOptimizerEspFrequency = "Frequency";
        public const string WellOptimizerEfficiency = "Efficiency";
        public const string WellOptimizerH2S = "Stock-tank H2S (Mole Fraction)";
        public const string WellOptimizerCO2 = "Stock-tank CO2 (Mole Fraction)";
        public const string WellOptimizerGOR = "Stock-tank GOR";
        public const string WellOptimizerBeanSize = "BeanSize";
        /// <summary>
        /// The stored texts are "WellIsActive" and "WellIsUncontrolled", word order different from
        /// the constant names.
        /// </summary>
        public const string WellOptimizerWellActive = "WellIsActive";
        public const string WellOptimizerWellUncontrolled = "WellIsUncontrolled";
        public const string WellOptimizeRunStatus = "WellOptimizeRunStatus";
        public const string WellOptimizeWellIsShutOff = "WellOptimizeWellIsShutOff";

        /// <summary>
        /// Optimized, initial and plot result keys are plain joined texts; only the third carries
        /// the WellOptimizer prefix.
        /// </summary>
        public const string OptimizedResults = "OptimizedResults";
        public const string InitialResults = "InitialResults";
        public const string WellOptimizerPlotResults = "WellOptimizerPlotResults";


        /// <summary>
        /// The control keys share "WellOptimizerControl" as a prefix with the type named last, for
        /// example "WellOptimizerControlESP".
        /// </summary>
        public const string WellOptimizerObjectiveFunction = "WellOptimizerObjectiveFunction";
        public const string WellOptimizerControlChoke = "WellOptimizerControlChoke";
        public const string WellOptimizerControlGaslift = "WellOptimizerControlGaslift";
        public const string WellOptimizerControlESP = "WellOptimizerControlESP";
        public const string WellOptimizerControlPCP = "WellOptimizerControlPCP";
        public const string WellOptimizerControlNoControl = "WellOptimizerControlNoControl";

        /// <summary>
        /// Plot array keys pair one X key with two numbered Y keys, following the same pattern as
        /// the well curve keys below.
        /// </summary>
        public const string WellOptimizerNetworkPlotXArray = "WellOptimizerNetworkPlotXArray";
        public const string WellOptimizerNetworkPlotYArray1 = "WellOptimizerNetworkPlotYArray1";
        public const string WellOptimizerNetworkPlotYArray2 = "WellOptimizerNetworkPlotYArray2";

        public const string WellOptimizerOptimizationTarget = "WellOptimizerOptimizationTarget";
        /// <summary>
        /// X and Y keys here come in pairs that differ only by the final letter, plus a third Y key
        /// for the well curve.
        /// </summary>
        public const string WellOptimizerFinalPlotValueX = "WellOptimizerFinalPlotValueX";
        public const string WellOptimizerFinalPlotValueY = "WellOptimizerFinalPlotValueY";
        public const string WellOptimizerScalarValues = "WellOptimizerScalarValues";
        public const string WellOptimizerTabularValues = "WellOptimizerTabularValues";
        public const string WellOptimizerWellControlValueX = "WellOptimizerWellControlValueX";
        public const string WellOptimizerWellControlValueY = "WellOptimizerWellControlValueY";
        public const string WellOptimizerWellCurveX = "WellOptimizerWellCurveX";
        public const string WellOptimizerWellCurveY1 = "WellOptimizerWellCurveY1";
        public const string WellOptimizerWellCurveY2 = "WellOptimizerWellCurveY2";
        public const string WellOptimizerControlType = "WellOptimizerControlType";
        #endregion WellOptimizer

        #region PerformationAnalysis

        /// <summary>
        /// These ESP and model flag keys sit under the PerformationAnalysis region; each stores its
        /// own name.
        /// </summary>
        public const string EspInputVariables = "EspInputVariables";
        public const string EspMinFlow = "EspMinFlow";
        public const string EspMaxFlow = "EspMaxFlow";
        public const string EspFlowrateFactor = "EspFlowrateFactor";
        public const string EspHeadRateFactor = "EspHeadRateFactor";
        public const string EspSlippageFactor = "EspSlippageFactor";
        /// <summary>
        /// "EspNumberOfPoles" and "EspBaseStages" are separate from the multistage group's
        /// "Stages".
        /// </summary>
        public const string EspNumberOfPoles = "EspNumberOfPoles";
        public const string EspBaseStages = "EspBaseStages";
        public const string EspPumpManufacturer = "EspPumpManufacturer";
        public const string EspPumpModel = "EspPumpModel";
        /// <summary>
        /// The two "Is" flag keys keep the prefix in their stored text.
        /// </summary>
        public const string IsTrilinearTransientModel = "IsTrilinearTransientModel";
        public const string IsGasModel = "IsGasModel";

        #endregion PerformationAnalysis


        #region Well Calibration

        /// <summary>
        /// Well calibration keys keep "WellCalibration" in their stored text, so none collides with
        /// the bare pressure or temperature keys used elsewhere.
        /// </summary>
        public const string WellCalibrationResult = "WellCalibrationResult";
        public const string WellCalibrationProfileResult = "WellCalibrationProfileResult";
        public const string WellCalibrationCaseName = "WellCalibrationCaseName";
        public const string WellCalibrationUnConvergedTest = "WellCalibrationUnConvergedTest";

        /// <summary>
        /// Pressure and temperature keys come in pairs for each measurement point, differing only
        /// in the final word.
        /// </summary>
        public const string WellCalibrationWellHeadPressure = "WellCalibrationWellHeadPressure";
        public const string WellCalibrationWellHeadTemperature = "WellCalibrationWellHeadTemperature";

        public const string WellCalibrationOutletPressure = "WellCalibrationOutletPressure";
        public const string WellCalibrationOutletTemperature = "WellCalibrationOutletTemperature";

        public const string WellCalibrationInletPressure = "WellCalibrationInletPressure";
        public const string WellCalibrationInletTemperature = "WellCalibrationInletTemperature";

        public const string WellCalibrationGaugePressure = "WellCalibrationGaugePressure";
        public const string WellCalibrationGaugeTemperature = "WellCalibrationGaugeTemperature";

        /// <summary>
        /// ESP and PCP intake and discharge keys follow the same pair pattern, with the pump name
        /// and location in the text.
        /// </summary>
        public const string WellCalibrationESPIntakePressure = "WellCalibrationESPIntakePressure";
        public const string WellCalibrationESPIntakeTemperature = "WellCalibrationESPIntakeTemperature";

        public const string WellCalibrationESPDischargePressure = "WellCalibrationESPDischargePressure";
        public const string WellCalibrationESPDischargeTemperature = "WellCalibrationESPDischargeTemperature";

        public const string WellCalibrationPCPIntakePressure = "WellCalibrationPCPIntakePressure";
        public const string WellCalibrationPCPIntakeTemperature = "WellCalibrationPCPIntakeTemperature";

        public const string WellCalibrationPCPDischargePressure = "WellCalibrationPCPDischargePressure";
        public const string WellCalibrationPCPDischargeTemperature = "WellCalibrationPCPDischargeTemperature";

        /// <summary>
        /// The stored text is matched exactly as spelled and differs in spelling from the constant
        /// name.
        /// </summary>
        public const string WellCalibrationNumberOfSuccessfulCases = "WellCalibrationNumberOfSucessfulCases";

        /// <summary>
        /// Friction factor and test data weight keys store their full names.
        /// </summary>
        public const string WellCalibrationVerticalFrictionFactor = "WellCalibrationVerticalFrictionFactor";
        public const string WellCalibrationTestDataWeight = "WellCalibrationTestDataWeight";

        /// <summary>
        /// Vertical and horizontal correlation keys differ only by the orientation word; the swap
        /// angle key is separate.
        /// </summary>
        public const string WellCalibrationVerticalCorrelation = "WellCalibrationVerticalCorrelation";
        public const string WellCalibrationHorizontalCorrelation = "WellCalibrationHorizontalCorrelation";
        public const string WellCalibrationFlowCorrelationSwapAngle = "WellCalibrationFlowCorrelationSwapAngle";

        /// <summary>
        /// Stores its full name, including "DurableIds".
        /// </summary>
        public const string WellCalibrationBranchEquipmentDurableIds = "WellCalibrationBranchEquipmentDurableIds";

        /// <summary>
        /// Last key of the group; stored text equals the constant name.
        /// </summary>
        public const string WellCalibrationFluidType = "WellCalibrationFluidType";
        #endregion Well Calibration

        #endregion Result name

        #endregion Consts
    }
}
