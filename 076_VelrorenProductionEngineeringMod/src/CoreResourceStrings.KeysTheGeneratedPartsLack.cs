namespace Velroren.Production.Engineering.Model.StandardDomain
{
    // Texts the callers read that the generated parts of this class lack; their keys are in the .resx.
    public partial class CoreResourceStrings
    {
        public static string AtPath => ResourceManager.GetString("AtPath", resourceCulture);

        public static string BC_FlowRateValidation => ResourceManager.GetString("BC_FlowRateValidation", resourceCulture);

        public static string BC_PressureValidation => ResourceManager.GetString("BC_PressureValidation", resourceCulture);

        public static string BC_TemperatureValidation => ResourceManager.GetString("BC_TemperatureValidation", resourceCulture);

        public static string BellowsAreaHeader => ResourceManager.GetString("BellowsAreaHeader", resourceCulture);

        public static string CPAtValveHeader => ResourceManager.GetString("CPAtValveHeader", resourceCulture);

        public static string Chloride => ResourceManager.GetString("Chloride", resourceCulture);

        public static string ChokeSize => ResourceManager.GetString("ChokeSize", resourceCulture);

        public static string CloseBracket => ResourceManager.GetString("CloseBracket", resourceCulture);

        public static string Comma => ResourceManager.GetString("Comma", resourceCulture);

        public static string ControlVariables => ResourceManager.GetString("ControlVariables", resourceCulture);

        public static string CoordSystemReference => ResourceManager.GetString("CoordSystemReference", resourceCulture);

        public static string DIP_AmbTemp => ResourceManager.GetString("DIP_AmbTemp", resourceCulture);

        public static string DIP_CalculationModeResult => ResourceManager.GetString("DIP_CalculationModeResult", resourceCulture);

        public static string DIP_DeepestInjectionPoint => ResourceManager.GetString("DIP_DeepestInjectionPoint", resourceCulture);

        public static string DIP_ProTemp => ResourceManager.GetString("DIP_ProTemp", resourceCulture);

        public static string DIP_Production => ResourceManager.GetString("DIP_Production", resourceCulture);

        public static string DIP_Temperature => ResourceManager.GetString("DIP_Temperature", resourceCulture);

        public static string DampingLevel => ResourceManager.GetString("DampingLevel", resourceCulture);

        public static string DampingThreshold => ResourceManager.GetString("DampingThreshold", resourceCulture);

        public static string DatastreamMIME_PlainText => ResourceManager.GetString("DatastreamMIME_PlainText", resourceCulture);

        public static string DefaultComponentName => ResourceManager.GetString("DefaultComponentName", resourceCulture);

        public static string Default_ComputationSegmentLength => ResourceManager.GetString("Default_ComputationSegmentLength", resourceCulture);

        public static string Default_ESPSlippageFactor => ResourceManager.GetString("Default_ESPSlippageFactor", resourceCulture);

        public static string Default_NumberOfSegmentsPerReportInterval => ResourceManager.GetString("Default_NumberOfSegmentsPerReportInterval", resourceCulture);

        public static string Default_ReportIntervalLength => ResourceManager.GetString("Default_ReportIntervalLength", resourceCulture);

        public static string Default_WaterCutForInversionPEF => ResourceManager.GetString("Default_WaterCutForInversionPEF", resourceCulture);

        public static string DegreeFahrenheit => ResourceManager.GetString("DegreeFahrenheit", resourceCulture);

        public static string DeleteFileFailed => ResourceManager.GetString("DeleteFileFailed", resourceCulture);

        public static string DepthHeader => ResourceManager.GetString("DepthHeader", resourceCulture);

        public static string DeviationSurvey_Angle => ResourceManager.GetString("DeviationSurvey_Angle", resourceCulture);

        public static string DischargeTemperature => ResourceManager.GetString("DischargeTemperature", resourceCulture);

        public static string DomainObjectType_Zone_SN => ResourceManager.GetString("DomainObjectType_Zone_SN", resourceCulture);

        public static string ESPFrequency => ResourceManager.GetString("ESPFrequency", resourceCulture);

        public static string EngineClient_MPIInvocation => ResourceManager.GetString("EngineClient_MPIInvocation", resourceCulture);

        public static string EngineClient_SerialInvocation => ResourceManager.GetString("EngineClient_SerialInvocation", resourceCulture);

        public static string ErrorProfileMessage => ResourceManager.GetString("ErrorProfileMessage", resourceCulture);

        public static string Error_Cannot_Assign_Template_As_Associated_Fluid => ResourceManager.GetString("Error_Cannot_Assign_Template_As_Associated_Fluid", resourceCulture);

        public static string Error_SavingPipe => ResourceManager.GetString("Error_SavingPipe", resourceCulture);

        public static string Error_Unexpected_WellHeadIsNull => ResourceManager.GetString("Error_Unexpected_WellHeadIsNull", resourceCulture);

        public static string FDampingLevel => ResourceManager.GetString("FDampingLevel", resourceCulture);

        public static string FMaxIterPrecon => ResourceManager.GetString("FMaxIterPrecon", resourceCulture);

        public static string FMinDampingLevel => ResourceManager.GetString("FMinDampingLevel", resourceCulture);

        public static string FailureTolerance => ResourceManager.GetString("FailureTolerance", resourceCulture);

        public static string FileNameFault => ResourceManager.GetString("FileNameFault", resourceCulture);

        public static string FlowRate => ResourceManager.GetString("FlowRate", resourceCulture);

        public static string Flowline_BetweenFlowlines_Junction => ResourceManager.GetString("Flowline_BetweenFlowlines_Junction", resourceCulture);

        public static string FluidComponentSalt => ResourceManager.GetString("FluidComponentSalt", resourceCulture);

        public static string FluidData_InvalidData => ResourceManager.GetString("FluidData_InvalidData", resourceCulture);

        public static string FluidGenerationExportToFileFailed => ResourceManager.GetString("FluidGenerationExportToFileFailed", resourceCulture);

        public static string FluidPackage_unableToFindComponentLibrary => ResourceManager.GetString("FluidPackage_unableToFindComponentLibrary", resourceCulture);

        public static string FluidTag => ResourceManager.GetString("FluidTag", resourceCulture);

        public static string GasLiftInfoName => ResourceManager.GetString("GasLiftInfoName", resourceCulture);

        public static string GasLiftInfoValveFilteredValves => ResourceManager.GetString("GasLiftInfoValveFilteredValves", resourceCulture);

        public static string GasLiftInfoValveRedesignType => ResourceManager.GetString("GasLiftInfoValveRedesignType", resourceCulture);

        public static string GasLiftRate => ResourceManager.GetString("GasLiftRate", resourceCulture);

        public static string GasRateLabel => ResourceManager.GetString("GasRateLabel", resourceCulture);

        public static string Gaslift => ResourceManager.GetString("Gaslift", resourceCulture);

        public static string GeneralParameters => ResourceManager.GetString("GeneralParameters", resourceCulture);

        public static string IDHeader => ResourceManager.GetString("IDHeader", resourceCulture);

        public static string IEquipment_OutletPort_OutletPortNotSupportedErrorMessage => ResourceManager.GetString("IEquipment_OutletPort_OutletPortNotSupportedErrorMessage", resourceCulture);

        public static string InletPressureLabel => ResourceManager.GetString("InletPressureLabel", resourceCulture);

        public static string InnerException => ResourceManager.GetString("InnerException", resourceCulture);

        public static string KeepStreamDensityDesc => ResourceManager.GetString("KeepStreamDensityDesc", resourceCulture);

        public static string KeepStreamDensityName => ResourceManager.GetString("KeepStreamDensityName", resourceCulture);

        public static string Label_Stability => ResourceManager.GetString("Label_Stability", resourceCulture);

        public static string Label_Status => ResourceManager.GetString("Label_Status", resourceCulture);

        public static string LinconvHistCoarseMax => ResourceManager.GetString("LinconvHistCoarseMax", resourceCulture);

        public static string LiquidRateLabel => ResourceManager.GetString("LiquidRateLabel", resourceCulture);

        public static string MaxChokeBeanSize => ResourceManager.GetString("MaxChokeBeanSize", resourceCulture);

        public static string MaxFrequency => ResourceManager.GetString("MaxFrequency", resourceCulture);

        public static string MaxGasLift => ResourceManager.GetString("MaxGasLift", resourceCulture);

        public static string MaxInnerIter => ResourceManager.GetString("MaxInnerIter", resourceCulture);

        public static string MaxInversionWatercutOptionName => ResourceManager.GetString("MaxInversionWatercutOptionName", resourceCulture);

        public static string MaxIterPrecon => ResourceManager.GetString("MaxIterPrecon", resourceCulture);

        public static string MaxIterationsPressure => ResourceManager.GetString("MaxIterationsPressure", resourceCulture);

        public static string MaxOuterIter => ResourceManager.GetString("MaxOuterIter", resourceCulture);

        public static string MaxSpeed => ResourceManager.GetString("MaxSpeed", resourceCulture);

        public static string MaximumTotalGasRate => ResourceManager.GetString("MaximumTotalGasRate", resourceCulture);

        public static string MinChokeBeanSize => ResourceManager.GetString("MinChokeBeanSize", resourceCulture);

        public static string MinDecSinkRate => ResourceManager.GetString("MinDecSinkRate", resourceCulture);

        public static string MinHUfloodGas => ResourceManager.GetString("MinHUfloodGas", resourceCulture);

        public static string MinLiquidPotential => ResourceManager.GetString("MinLiquidPotential", resourceCulture);

        public static string MinPumpSpeed => ResourceManager.GetString("MinPumpSpeed", resourceCulture);

        public static string MinReservoirPressure => ResourceManager.GetString("MinReservoirPressure", resourceCulture);

        public static string MinTotalAirInjectionRate => ResourceManager.GetString("MinTotalAirInjectionRate", resourceCulture);

        public static string MinTotalGasRate => ResourceManager.GetString("MinTotalGasRate", resourceCulture);

        public static string MinTotalInletFractionGas => ResourceManager.GetString("MinTotalInletFractionGas", resourceCulture);

        public static string MinTotalInletFractionWater => ResourceManager.GetString("MinTotalInletFractionWater", resourceCulture);

        public static string MinTotalSinkRate => ResourceManager.GetString("MinTotalSinkRate", resourceCulture);

        public static string MinTotalSteamRate => ResourceManager.GetString("MinTotalSteamRate", resourceCulture);

        public static string ModelConnectionKey_DataSource => ResourceManager.GetString("ModelConnectionKey_DataSource", resourceCulture);

        public static string ModelOptions_ProjectDisplayVersion => ResourceManager.GetString("ModelOptions_ProjectDisplayVersion", resourceCulture);

        public static string ModelOptions_ProjectVersionFormat => ResourceManager.GetString("ModelOptions_ProjectVersionFormat", resourceCulture);

        public static string MustBeSpecifiedPropName => ResourceManager.GetString("MustBeSpecifiedPropName", resourceCulture);

        public static string NAString => ResourceManager.GetString("NAString", resourceCulture);

        public static string NoJobsToRunInOperation => ResourceManager.GetString("NoJobsToRunInOperation", resourceCulture);

        public static string NotSystemPerformanceOperation => ResourceManager.GetString("NotSystemPerformanceOperation", resourceCulture);

        public static string OPHeader => ResourceManager.GetString("OPHeader", resourceCulture);

        public static string OV_Erosional_Velocity_Ratio_SN => ResourceManager.GetString("OV_Erosional_Velocity_Ratio_SN", resourceCulture);

        public static string OV_Flow_Regime_Number_GL => ResourceManager.GetString("OV_Flow_Regime_Number_GL", resourceCulture);

        public static string OV_Flow_Regime_Number_GL_SN => ResourceManager.GetString("OV_Flow_Regime_Number_GL_SN", resourceCulture);

        public static string OV_Flow_Regime_Number_OW => ResourceManager.GetString("OV_Flow_Regime_Number_OW", resourceCulture);

        public static string OV_Flow_Regime_Number_OW_SN => ResourceManager.GetString("OV_Flow_Regime_Number_OW_SN", resourceCulture);

        public static string OV_Flowing_Gas_Flowrate_In_Situ => ResourceManager.GetString("OV_Flowing_Gas_Flowrate_In_Situ", resourceCulture);

        public static string OV_Flowing_Gas_Flowrate_In_Situ_SN => ResourceManager.GetString("OV_Flowing_Gas_Flowrate_In_Situ_SN", resourceCulture);

        public static string OV_Flowing_Gas_Flowrate_Standard => ResourceManager.GetString("OV_Flowing_Gas_Flowrate_Standard", resourceCulture);

        public static string OV_Flowing_Gas_Flowrate_Standard_SN => ResourceManager.GetString("OV_Flowing_Gas_Flowrate_Standard_SN", resourceCulture);

        public static string OV_Flowing_Liquid_Flowrate => ResourceManager.GetString("OV_Flowing_Liquid_Flowrate", resourceCulture);

        public static string OV_Stock_tank_Water_at_Outlet => ResourceManager.GetString("OV_Stock_tank_Water_at_Outlet", resourceCulture);

        public static string OV_Stock_tank_Water_at_Outlet_SN => ResourceManager.GetString("OV_Stock_tank_Water_at_Outlet_SN", resourceCulture);

        public static string OV_Stock_tank_Watercut_at_outlet => ResourceManager.GetString("OV_Stock_tank_Watercut_at_outlet", resourceCulture);

        public static string OV_Stock_tank_Watercut_at_outlet_SN => ResourceManager.GetString("OV_Stock_tank_Watercut_at_outlet_SN", resourceCulture);

        public static string OV_Stocktank_GLR => ResourceManager.GetString("OV_Stocktank_GLR", resourceCulture);

        public static string OV_Stocktank_GLR_SN => ResourceManager.GetString("OV_Stocktank_GLR_SN", resourceCulture);

        public static string OV_Stocktank_GOR => ResourceManager.GetString("OV_Stocktank_GOR", resourceCulture);

        public static string OV_Stocktank_GOR_SN => ResourceManager.GetString("OV_Stocktank_GOR_SN", resourceCulture);

        public static string OV_Stocktank_GWR => ResourceManager.GetString("OV_Stocktank_GWR", resourceCulture);

        public static string OV_Stocktank_GWR_SN => ResourceManager.GetString("OV_Stocktank_GWR_SN", resourceCulture);

        public static string OV_Stocktank_Gas_Density => ResourceManager.GetString("OV_Stocktank_Gas_Density", resourceCulture);

        public static string OV_Stocktank_Gas_Density_SN => ResourceManager.GetString("OV_Stocktank_Gas_Density_SN", resourceCulture);

        public static string OV_Stocktank_Gas_Flowrate => ResourceManager.GetString("OV_Stocktank_Gas_Flowrate", resourceCulture);

        public static string OV_Stocktank_Gas_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Gas_Flowrate_SN", resourceCulture);

        public static string OV_Stocktank_Gas_Mass_Flowrate => ResourceManager.GetString("OV_Stocktank_Gas_Mass_Flowrate", resourceCulture);

        public static string OV_Stocktank_Gas_Mass_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Gas_Mass_Flowrate_SN", resourceCulture);

        public static string OV_Stocktank_Gas_Specific_Gravity => ResourceManager.GetString("OV_Stocktank_Gas_Specific_Gravity", resourceCulture);

        public static string OV_Stocktank_Gas_Specific_Gravity_SN => ResourceManager.GetString("OV_Stocktank_Gas_Specific_Gravity_SN", resourceCulture);

        public static string OV_Stocktank_LGR => ResourceManager.GetString("OV_Stocktank_LGR", resourceCulture);

        public static string OV_Stocktank_LGR_SN => ResourceManager.GetString("OV_Stocktank_LGR_SN", resourceCulture);

        public static string OV_Stocktank_Liquid_Flowrate => ResourceManager.GetString("OV_Stocktank_Liquid_Flowrate", resourceCulture);

        public static string OV_Stocktank_Liquid_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Liquid_Flowrate_SN", resourceCulture);

        public static string OV_Stocktank_OGR => ResourceManager.GetString("OV_Stocktank_OGR", resourceCulture);

        public static string OV_Stocktank_OGR_SN => ResourceManager.GetString("OV_Stocktank_OGR_SN", resourceCulture);

        public static string OV_Stocktank_Oil_Density => ResourceManager.GetString("OV_Stocktank_Oil_Density", resourceCulture);

        public static string OV_Stocktank_Oil_Density_SN => ResourceManager.GetString("OV_Stocktank_Oil_Density_SN", resourceCulture);

        public static string OV_Stocktank_Oil_Flowrate => ResourceManager.GetString("OV_Stocktank_Oil_Flowrate", resourceCulture);

        public static string OV_Stocktank_Oil_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Oil_Flowrate_SN", resourceCulture);

        public static string OV_Stocktank_Oil_Mass_Flowrate => ResourceManager.GetString("OV_Stocktank_Oil_Mass_Flowrate", resourceCulture);

        public static string OV_Stocktank_Oil_Mass_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Oil_Mass_Flowrate_SN", resourceCulture);

        public static string OV_Stocktank_WCT => ResourceManager.GetString("OV_Stocktank_WCT", resourceCulture);

        public static string OV_Stocktank_WCT_SN => ResourceManager.GetString("OV_Stocktank_WCT_SN", resourceCulture);

        public static string OV_Stocktank_WGR => ResourceManager.GetString("OV_Stocktank_WGR", resourceCulture);

        public static string OV_Stocktank_WGR_SN => ResourceManager.GetString("OV_Stocktank_WGR_SN", resourceCulture);

        public static string OV_Stocktank_Water_Density => ResourceManager.GetString("OV_Stocktank_Water_Density", resourceCulture);

        public static string OV_Stocktank_Water_Density_SN => ResourceManager.GetString("OV_Stocktank_Water_Density_SN", resourceCulture);

        public static string OV_Stocktank_Water_Flowrate => ResourceManager.GetString("OV_Stocktank_Water_Flowrate", resourceCulture);

        public static string OV_Stocktank_Water_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Water_Flowrate_SN", resourceCulture);

        public static string OV_Stocktank_Water_Mass_Flowrate => ResourceManager.GetString("OV_Stocktank_Water_Mass_Flowrate", resourceCulture);

        public static string OV_Stocktank_Water_Mass_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Water_Mass_Flowrate_SN", resourceCulture);

        public static string ObjectiveFunctionMaximumOilRate => ResourceManager.GetString("ObjectiveFunctionMaximumOilRate", resourceCulture);

        public static string OneOfTwoRequired => ResourceManager.GetString("OneOfTwoRequired", resourceCulture);

        public static string OpEngineDataKeyAdded => ResourceManager.GetString("OpEngineDataKeyAdded", resourceCulture);

        public static string OpIdEngineDataExists => ResourceManager.GetString("OpIdEngineDataExists", resourceCulture);

        public static string OpenBracket => ResourceManager.GetString("OpenBracket", resourceCulture);

        public static string OperationFailed => ResourceManager.GetString("OperationFailed", resourceCulture);

        public static string OperationNameDefault => ResourceManager.GetString("OperationNameDefault", resourceCulture);

        public static string OperationStarted => ResourceManager.GetString("OperationStarted", resourceCulture);

        public static string Operation_Import_Update_Perforations_Cant_Find_In_New_Well => ResourceManager.GetString("Operation_Import_Update_Perforations_Cant_Find_In_New_Well", resourceCulture);

        public static string Operation_Import_Update_Perforations_Different_Number_of_Boundary => ResourceManager.GetString("Operation_Import_Update_Perforations_Different_Number_of_Boundary", resourceCulture);

        public static string Operation_Import_Update_Perforations_Number_Different1_Name_Well => ResourceManager.GetString("Operation_Import_Update_Perforations_Number_Different1_Name_Well", resourceCulture);

        public static string OptimizationMaxLiquidRate => ResourceManager.GetString("OptimizationMaxLiquidRate", resourceCulture);

        public static string OptimizationMaxProdGas => ResourceManager.GetString("OptimizationMaxProdGas", resourceCulture);

        public static string OptimizationMaxTotalGas => ResourceManager.GetString("OptimizationMaxTotalGas", resourceCulture);

        public static string OptimizerGaslift => ResourceManager.GetString("OptimizerGaslift", resourceCulture);

        public static string OptimizerGasliftInjectionRate => ResourceManager.GetString("OptimizerGasliftInjectionRate", resourceCulture);

        public static string OptimizerMinimumInjection => ResourceManager.GetString("OptimizerMinimumInjection", resourceCulture);

        public static string OptimizerMinimumTwoPumpsMessage => ResourceManager.GetString("OptimizerMinimumTwoPumpsMessage", resourceCulture);

        public static string OptimizerMustBeGreaterThan => ResourceManager.GetString("OptimizerMustBeGreaterThan", resourceCulture);

        public static string OptimizerMustBeSmallerThan => ResourceManager.GetString("OptimizerMustBeSmallerThan", resourceCulture);

        public static string OptimizerSearchPowerGap => ResourceManager.GetString("OptimizerSearchPowerGap", resourceCulture);

        public static string Out_SystemPressureTraverseCurve => ResourceManager.GetString("Out_SystemPressureTraverseCurve", resourceCulture);

        public static string OutletPressureLabel => ResourceManager.GetString("OutletPressureLabel", resourceCulture);

        public static string PCP => ResourceManager.GetString("PCP", resourceCulture);

        public static string PCPSpeed => ResourceManager.GetString("PCPSpeed", resourceCulture);

        public static string PTROHeader => ResourceManager.GetString("PTROHeader", resourceCulture);

        public static string ParameterListNotMatched => ResourceManager.GetString("ParameterListNotMatched", resourceCulture);

        public static string PhaseRatioGLR => ResourceManager.GetString("PhaseRatioGLR", resourceCulture);

        public static string PhaseRatioGOR => ResourceManager.GetString("PhaseRatioGOR", resourceCulture);

        public static string PhaseRatioGWR => ResourceManager.GetString("PhaseRatioGWR", resourceCulture);

        public static string PhaseRatioLGR => ResourceManager.GetString("PhaseRatioLGR", resourceCulture);

        public static string PhaseRatioOGR => ResourceManager.GetString("PhaseRatioOGR", resourceCulture);

        public static string PhaseRatioWGR => ResourceManager.GetString("PhaseRatioWGR", resourceCulture);

        public static string PhaseRatioWaterCut => ResourceManager.GetString("PhaseRatioWaterCut", resourceCulture);

        public static string PreconConvergence => ResourceManager.GetString("PreconConvergence", resourceCulture);

        public static string PreconConvergenceSpan => ResourceManager.GetString("PreconConvergenceSpan", resourceCulture);

        public static string PressureTolerance => ResourceManager.GetString("PressureTolerance", resourceCulture);

        public static string ProfileItemMissingSpotReportsNote => ResourceManager.GetString("ProfileItemMissingSpotReportsNote", resourceCulture);

        public static string ProfileItemName => ResourceManager.GetString("ProfileItemName", resourceCulture);

        public static string Properties => ResourceManager.GetString("Properties", resourceCulture);

        public static string PropertyName_DesignEfficiency => ResourceManager.GetString("PropertyName_DesignEfficiency", resourceCulture);

        public static string PropertyName_Efficiency => ResourceManager.GetString("PropertyName_Efficiency", resourceCulture);

        public static string PropertyName_HeadDesign => ResourceManager.GetString("PropertyName_HeadDesign", resourceCulture);

        public static string PropertyName_PowerDesign => ResourceManager.GetString("PropertyName_PowerDesign", resourceCulture);

        public static string PropertyName_PressureRatio => ResourceManager.GetString("PropertyName_PressureRatio", resourceCulture);

        public static string PropertyName_RateDesign => ResourceManager.GetString("PropertyName_RateDesign", resourceCulture);

        public static string PropertyName_TemperatureDifferential => ResourceManager.GetString("PropertyName_TemperatureDifferential", resourceCulture);

        public static string PumpLiftMethod => ResourceManager.GetString("PumpLiftMethod", resourceCulture);

        public static string PumpResultCategoryGeneralParameters => ResourceManager.GetString("PumpResultCategoryGeneralParameters", resourceCulture);

        public static string PumpSpeedFactor => ResourceManager.GetString("PumpSpeedFactor", resourceCulture);

        public static string ResultUpgradeErrorMessage => ResourceManager.GetString("ResultUpgradeErrorMessage", resourceCulture);

        public static string ResultVarDiscardFluidInSeparatorDesc => ResourceManager.GetString("ResultVarDiscardFluidInSeparatorDesc", resourceCulture);

        public static string ResultVarDiscardFluidInSeparatorName => ResourceManager.GetString("ResultVarDiscardFluidInSeparatorName", resourceCulture);

        public static string ResultVarHeepFluidInSeparatorDesc => ResourceManager.GetString("ResultVarHeepFluidInSeparatorDesc", resourceCulture);

        public static string ResultVarHeepFluidInSeparatorName => ResourceManager.GetString("ResultVarHeepFluidInSeparatorName", resourceCulture);

        public static string ResultVarMassRateRemovedFromStreamDesc => ResourceManager.GetString("ResultVarMassRateRemovedFromStreamDesc", resourceCulture);

        public static string ResultVarMassRateRemovedFromStreamName => ResourceManager.GetString("ResultVarMassRateRemovedFromStreamName", resourceCulture);

        public static string ResultsDescriptionAssociated => ResourceManager.GetString("ResultsDescriptionAssociated", resourceCulture);

        public static string ResultsDescriptionMaterial => ResourceManager.GetString("ResultsDescriptionMaterial", resourceCulture);

        public static string RunTimeError_BinaryDataType => ResourceManager.GetString("RunTimeError_BinaryDataType", resourceCulture);

        public static string RunTimeError_CaseFileDataItemName => ResourceManager.GetString("RunTimeError_CaseFileDataItemName", resourceCulture);

        public static string RunTimeError_NWXFileDataItemName => ResourceManager.GetString("RunTimeError_NWXFileDataItemName", resourceCulture);

        public static string RunTimeError_ProFileDataItemName => ResourceManager.GetString("RunTimeError_ProFileDataItemName", resourceCulture);

        public static string Simulation_Task => ResourceManager.GetString("Simulation_Task", resourceCulture);

        public static string Space => ResourceManager.GetString("Space", resourceCulture);

        public static string Spinner_ConGasInjRatePoW => ResourceManager.GetString("Spinner_ConGasInjRatePoW", resourceCulture);

        public static string Spinner_ConGasliftRate => ResourceManager.GetString("Spinner_ConGasliftRate", resourceCulture);

        public static string Spinner_FixedPower => ResourceManager.GetString("Spinner_FixedPower", resourceCulture);

        public static string Spinner_MinPower => ResourceManager.GetString("Spinner_MinPower", resourceCulture);

        public static string SpotReport_FlowMapPrefix => ResourceManager.GetString("SpotReport_FlowMapPrefix", resourceCulture);

        public static string StockTankBwpd => ResourceManager.GetString("StockTankBwpd", resourceCulture);

        public static string StockTankRmftpd => ResourceManager.GetString("StockTankRmftpd", resourceCulture);

        public static string SurveyData => ResourceManager.GetString("SurveyData", resourceCulture);

        public static string SystemDataSensitivityLabel => ResourceManager.GetString("SystemDataSensitivityLabel", resourceCulture);

        public static string SystemPerformance_CaseEndedInError => ResourceManager.GetString("SystemPerformance_CaseEndedInError", resourceCulture);

        public static string SystemPerformance_CaseNameFormat => ResourceManager.GetString("SystemPerformance_CaseNameFormat", resourceCulture);

        public static string SystemPerformance_CaseTemplateName => ResourceManager.GetString("SystemPerformance_CaseTemplateName", resourceCulture);

        public static string TASK_OPERATION_DATA_COMPARISON_OUTPUT => ResourceManager.GetString("TASK_OPERATION_DATA_COMPARISON_OUTPUT", resourceCulture);

        public static string TASK_OPERATION_DATA_MACTHING_OUTPUT => ResourceManager.GetString("TASK_OPERATION_DATA_MACTHING_OUTPUT", resourceCulture);

        public static string TASK_OPERATION_INFLOWVECTOR_GENERATION_OUTPUT => ResourceManager.GetString("TASK_OPERATION_INFLOWVECTOR_GENERATION_OUTPUT", resourceCulture);

        public static string TASK_OPERATION_NETWORK_SIMULATION_OUTPUT => ResourceManager.GetString("TASK_OPERATION_NETWORK_SIMULATION_OUTPUT", resourceCulture);

        public static string TASK_OPERATION_NODAL_SIMULATION_OUTPUT => ResourceManager.GetString("TASK_OPERATION_NODAL_SIMULATION_OUTPUT", resourceCulture);

        public static string TASK_OPERATION_PT_PROFILE_GENERATION_OUTPUT => ResourceManager.GetString("TASK_OPERATION_PT_PROFILE_GENERATION_OUTPUT", resourceCulture);

        public static string TASK_OPERATION_SYSTEM_ANALYSIS_OUTPUT => ResourceManager.GetString("TASK_OPERATION_SYSTEM_ANALYSIS_OUTPUT", resourceCulture);

        public static string TASK_OPERATION_SYSTEM_PERFORMANCE_RESULTS_OUTPUT => ResourceManager.GetString("TASK_OPERATION_SYSTEM_PERFORMANCE_RESULTS_OUTPUT", resourceCulture);

        public static string TASK_OPERATION_VFP_TABLES_EXPORT_OUTPUT => ResourceManager.GetString("TASK_OPERATION_VFP_TABLES_EXPORT_OUTPUT", resourceCulture);

        public static string TOL_ML => ResourceManager.GetString("TOL_ML", resourceCulture);

        public static string TOL_ML_Prime => ResourceManager.GetString("TOL_ML_Prime", resourceCulture);

        public static string TPAtValveHeader => ResourceManager.GetString("TPAtValveHeader", resourceCulture);

        public static string TVDHeader => ResourceManager.GetString("TVDHeader", resourceCulture);

        public static string TableNamesTag => ResourceManager.GetString("TableNamesTag", resourceCulture);

        public static string TaskArgumentIsNull => ResourceManager.GetString("TaskArgumentIsNull", resourceCulture);

        public static string TesRackTemperatureHeader => ResourceManager.GetString("TesRackTemperatureHeader", resourceCulture);

        public static string ToleranceFailure => ResourceManager.GetString("ToleranceFailure", resourceCulture);

        public static string TolerancePressure => ResourceManager.GetString("TolerancePressure", resourceCulture);

        public static string UnitsFt => ResourceManager.GetString("UnitsFt", resourceCulture);

        public static string UnitsKgs => ResourceManager.GetString("UnitsKgs", resourceCulture);

        public static string UnitsLbft3 => ResourceManager.GetString("UnitsLbft3", resourceCulture);

        public static string UnitsMmscfd => ResourceManager.GetString("UnitsMmscfd", resourceCulture);

        public static string UnitsPsia => ResourceManager.GetString("UnitsPsia", resourceCulture);

        public static string UnitsSCF => ResourceManager.GetString("UnitsSCF", resourceCulture);

        public static string VALVECDHeader => ResourceManager.GetString("VALVECDHeader", resourceCulture);

        public static string VALVEDPHeader => ResourceManager.GetString("VALVEDPHeader", resourceCulture);

        public static string VALVEHeader => ResourceManager.GetString("VALVEHeader", resourceCulture);

        public static string VALVEMANHeader => ResourceManager.GetString("VALVEMANHeader", resourceCulture);

        public static string VALVEPORTSIZEHeader => ResourceManager.GetString("VALVEPORTSIZEHeader", resourceCulture);

        public static string VALVESERIESHeader => ResourceManager.GetString("VALVESERIESHeader", resourceCulture);

        public static string VALVESIZEUNITNAMEHeader => ResourceManager.GetString("VALVESIZEUNITNAMEHeader", resourceCulture);

        public static string VALVETYPEHeader => ResourceManager.GetString("VALVETYPEHeader", resourceCulture);

        public static string ValidationASPDesignNodalCommand_NoOutletPressure => ResourceManager.GetString("ValidationASPDesignNodalCommand_NoOutletPressure", resourceCulture);

        public static string ValidationASPDesignPredictionCommand_NoDesignProductionRate => ResourceManager.GetString("ValidationASPDesignPredictionCommand_NoDesignProductionRate", resourceCulture);

        public static string ValidationHeading => ResourceManager.GetString("ValidationHeading", resourceCulture);

        public static string Validation_AtLeast_OnePropertyNeeded => ResourceManager.GetString("Validation_AtLeast_OnePropertyNeeded", resourceCulture);

        public static string Validation_BC_AllowOverride_GLR => ResourceManager.GetString("Validation_BC_AllowOverride_GLR", resourceCulture);

        public static string Validation_BC_AllowOverride_LGR => ResourceManager.GetString("Validation_BC_AllowOverride_LGR", resourceCulture);

        public static string Validation_BC_AllowOverride_WGR => ResourceManager.GetString("Validation_BC_AllowOverride_WGR", resourceCulture);

        public static string Validation_Empty => ResourceManager.GetString("Validation_Empty", resourceCulture);

        public static string Validation_FollowingAttributesNotEnabled => ResourceManager.GetString("Validation_FollowingAttributesNotEnabled", resourceCulture);

        public static string Validation_GLResponseOperationSensitivityCount => ResourceManager.GetString("Validation_GLResponseOperationSensitivityCount", resourceCulture);

        public static string Validation_GreaterThan => ResourceManager.GetString("Validation_GreaterThan", resourceCulture);

        public static string Validation_GreaterThanOrEqualTo => ResourceManager.GetString("Validation_GreaterThanOrEqualTo", resourceCulture);

        public static string Validation_HasToBeInteger => ResourceManager.GetString("Validation_HasToBeInteger", resourceCulture);

        public static string Validation_HeatExchanger => ResourceManager.GetString("Validation_HeatExchanger", resourceCulture);

        public static string Validation_HorizontalFlowCorrelation => ResourceManager.GetString("Validation_HorizontalFlowCorrelation", resourceCulture);

        public static string Validation_Inactive_Advanced_Well_No_Supported => ResourceManager.GetString("Validation_Inactive_Advanced_Well_No_Supported", resourceCulture);

        public static string Validation_Injector => ResourceManager.GetString("Validation_Injector", resourceCulture);

        public static string Validation_InvalidNumberOfParallelPumps => ResourceManager.GetString("Validation_InvalidNumberOfParallelPumps", resourceCulture);

        public static string Validation_InvalidPerforationDepth => ResourceManager.GetString("Validation_InvalidPerforationDepth", resourceCulture);

        public static string Validation_InvalidPumpDepth_NoTubing => ResourceManager.GetString("Validation_InvalidPumpDepth_NoTubing", resourceCulture);

        public static string Validation_InvalidPumpDepth_TubingAndAnnulusFlow => ResourceManager.GetString("Validation_InvalidPumpDepth_TubingAndAnnulusFlow", resourceCulture);

        public static string Validation_InvalidUnitsInParallel => ResourceManager.GetString("Validation_InvalidUnitsInParallel", resourceCulture);

        public static string Validation_InvalidWellXLocation => ResourceManager.GetString("Validation_InvalidWellXLocation", resourceCulture);

        public static string Validation_InvalidWellYLocation => ResourceManager.GetString("Validation_InvalidWellYLocation", resourceCulture);

        public static string Validation_InvalidWellZLocation => ResourceManager.GetString("Validation_InvalidWellZLocation", resourceCulture);

        public static string Validation_InvalidWell_Length => ResourceManager.GetString("Validation_InvalidWell_Length", resourceCulture);

        public static string Validation_Junction => ResourceManager.GetString("Validation_Junction", resourceCulture);

        public static string Validation_LessThan => ResourceManager.GetString("Validation_LessThan", resourceCulture);

        public static string Validation_LessThanOrEqualTo => ResourceManager.GetString("Validation_LessThanOrEqualTo", resourceCulture);

        public static string Validation_LocalConstraintAlhanati => ResourceManager.GetString("Validation_LocalConstraintAlhanati", resourceCulture);

        public static string Validation_LocalConstraintItems => ResourceManager.GetString("Validation_LocalConstraintItems", resourceCulture);

        public static string Validation_MCL => ResourceManager.GetString("Validation_MCL", resourceCulture);

        public static string Validation_MFLFluid => ResourceManager.GetString("Validation_MFLFluid", resourceCulture);

        public static string Validation_MaxComputationSegmentLength => ResourceManager.GetString("Validation_MaxComputationSegmentLength", resourceCulture);

        public static string Validation_MaxPermutationReached => ResourceManager.GetString("Validation_MaxPermutationReached", resourceCulture);

        public static string Validation_MaxReportIntervalLength => ResourceManager.GetString("Validation_MaxReportIntervalLength", resourceCulture);

        public static string Validation_Max_Inversion_Watercut => ResourceManager.GetString("Validation_Max_Inversion_Watercut", resourceCulture);

        public static string Validation_Maximum_Tubing_Sections_PerforationAnalysis => ResourceManager.GetString("Validation_Maximum_Tubing_Sections_PerforationAnalysis", resourceCulture);

        public static string Validation_MinShouldLessThanMax => ResourceManager.GetString("Validation_MinShouldLessThanMax", resourceCulture);

        public static string Validation_Min_Max_Injection_Rate => ResourceManager.GetString("Validation_Min_Max_Injection_Rate", resourceCulture);

        public static string Validation_Minimum_Three_Oil_Viscosity => ResourceManager.GetString("Validation_Minimum_Three_Oil_Viscosity", resourceCulture);

        public static string Validation_Minimum_two_OilFVF => ResourceManager.GetString("Validation_Minimum_two_OilFVF", resourceCulture);

        public static string Validation_ModelCalibrationFlowPathInvalid => ResourceManager.GetString("Validation_ModelCalibrationFlowPathInvalid", resourceCulture);

        public static string Validation_ModelFileMissing => ResourceManager.GetString("Validation_ModelFileMissing", resourceCulture);

        public static string Validation_MultiphaseBooster => ResourceManager.GetString("Validation_MultiphaseBooster", resourceCulture);

        public static string Validation_MultiplePumpsAtSameDepth => ResourceManager.GetString("Validation_MultiplePumpsAtSameDepth", resourceCulture);

        public static string Validation_MultiplierAdder => ResourceManager.GetString("Validation_MultiplierAdder", resourceCulture);

        public static string Validation_MustBeSpecified => ResourceManager.GetString("Validation_MustBeSpecified", resourceCulture);

        public static string Validation_NAOperation => ResourceManager.GetString("Validation_NAOperation", resourceCulture);

        public static string Validation_NAP_Not_Fully_In_Flowpath => ResourceManager.GetString("Validation_NAP_Not_Fully_In_Flowpath", resourceCulture);

        public static string Validation_NAP_Not_In_Flowpath => ResourceManager.GetString("Validation_NAP_Not_In_Flowpath", resourceCulture);

        public static string Validation_NA_BC_AnonymousBoundaryNode => ResourceManager.GetString("Validation_NA_BC_AnonymousBoundaryNode", resourceCulture);

        public static string Validation_NA_InflowSensitivity => ResourceManager.GetString("Validation_NA_InflowSensitivity", resourceCulture);

        public static string Validation_NA_NoNodalPointInBranch => ResourceManager.GetString("Validation_NA_NoNodalPointInBranch", resourceCulture);

        public static string Validation_NA_NodalPointInTubing => ResourceManager.GetString("Validation_NA_NodalPointInTubing", resourceCulture);

        public static string Validation_NA_OutflowSensitivity => ResourceManager.GetString("Validation_NA_OutflowSensitivity", resourceCulture);

        public static string Validation_Name => ResourceManager.GetString("Validation_Name", resourceCulture);

        public static string Validation_NameCannotContainSpecialcharacter => ResourceManager.GetString("Validation_NameCannotContainSpecialcharacter", resourceCulture);

        public static string Validation_NameCannotContainSpecialcharacter_LessStrict => ResourceManager.GetString("Validation_NameCannotContainSpecialcharacter_LessStrict", resourceCulture);

        public static string Validation_NameNotUnique => ResourceManager.GetString("Validation_NameNotUnique", resourceCulture);

        public static string Validation_NetworkSimulation => ResourceManager.GetString("Validation_NetworkSimulation", resourceCulture);

        public static string Validation_NoAssociatedFluid => ResourceManager.GetString("Validation_NoAssociatedFluid", resourceCulture);

        public static string Validation_NoValidLicense => ResourceManager.GetString("Validation_NoValidLicense", resourceCulture);

        public static string Validation_NodalAnalysisNotSupportFixedBoth => ResourceManager.GetString("Validation_NodalAnalysisNotSupportFixedBoth", resourceCulture);

        public static string Validation_NodalAnalysisNotSupportFixedInjectionRate => ResourceManager.GetString("Validation_NodalAnalysisNotSupportFixedInjectionRate", resourceCulture);

        public static string Validation_NoneGasliftDualConstraint => ResourceManager.GetString("Validation_NoneGasliftDualConstraint", resourceCulture);

        public static string Validation_OpenPortsMustBeConnected => ResourceManager.GetString("Validation_OpenPortsMustBeConnected", resourceCulture);

        public static string Validation_PT_CalculatedVar_Delp => ResourceManager.GetString("Validation_PT_CalculatedVar_Delp", resourceCulture);

        public static string Validation_PT_CalculatedVar_OutletP => ResourceManager.GetString("Validation_PT_CalculatedVar_OutletP", resourceCulture);

        public static string Validation_PT_CalculatedVar_Qg => ResourceManager.GetString("Validation_PT_CalculatedVar_Qg", resourceCulture);

        public static string Validation_PT_CalculatedVar_Ql => ResourceManager.GetString("Validation_PT_CalculatedVar_Ql", resourceCulture);

        public static string Validation_PT_CalculatedVar_Qm => ResourceManager.GetString("Validation_PT_CalculatedVar_Qm", resourceCulture);

        public static string Validation_PT_SepFcrGasrHold_Designed => ResourceManager.GetString("Validation_PT_SepFcrGasrHold_Designed", resourceCulture);

        public static string Validation_PT_SepGasProdRate_Designed => ResourceManager.GetString("Validation_PT_SepGasProdRate_Designed", resourceCulture);

        public static string Validation_PT_SepLiqProdRate_Designed => ResourceManager.GetString("Validation_PT_SepLiqProdRate_Designed", resourceCulture);

        public static string Validation_Path_NodeProperty_BoundaryConditions => ResourceManager.GetString("Validation_Path_NodeProperty_BoundaryConditions", resourceCulture);

        public static string Validation_Path_NodeProperty_ConnectedStream => ResourceManager.GetString("Validation_Path_NodeProperty_ConnectedStream", resourceCulture);

        public static string Validation_Path_NodeProperty_Constraints => ResourceManager.GetString("Validation_Path_NodeProperty_Constraints", resourceCulture);

        public static string Validation_Path_NodeProperty_NameProperty => ResourceManager.GetString("Validation_Path_NodeProperty_NameProperty", resourceCulture);

        public static string Validation_PressureSpecifiedNotUsed => ResourceManager.GetString("Validation_PressureSpecifiedNotUsed", resourceCulture);

        public static string Validation_PropertyListSeparator => ResourceManager.GetString("Validation_PropertyListSeparator", resourceCulture);

        public static string Validation_PumpConfigCatalogData_MaxStages => ResourceManager.GetString("Validation_PumpConfigCatalogData_MaxStages", resourceCulture);

        public static string Validation_PumpEquipment_DedisPressureSpecProperty => ResourceManager.GetString("Validation_PumpEquipment_DedisPressureSpecProperty", resourceCulture);

        public static string Validation_Pump_BaseStages => ResourceManager.GetString("Validation_Pump_BaseStages", resourceCulture);

        public static string Validation_Pump_DefaultDesignEfficiency => ResourceManager.GetString("Validation_Pump_DefaultDesignEfficiency", resourceCulture);

        public static string Validation_Pump_DefaultSpeed => ResourceManager.GetString("Validation_Pump_DefaultSpeed", resourceCulture);

        public static string Validation_Pump_FlowRate => ResourceManager.GetString("Validation_Pump_FlowRate", resourceCulture);

        public static string Validation_Pump_HeadFactor => ResourceManager.GetString("Validation_Pump_HeadFactor", resourceCulture);

        public static string Validation_Pump_MaxHead => ResourceManager.GetString("Validation_Pump_MaxHead", resourceCulture);

        public static string Validation_Pump_MaxRate => ResourceManager.GetString("Validation_Pump_MaxRate", resourceCulture);

        public static string Validation_Pump_MinStages => ResourceManager.GetString("Validation_Pump_MinStages", resourceCulture);

        public static string Validation_Pump_NumberStages => ResourceManager.GetString("Validation_Pump_NumberStages", resourceCulture);

        public static string Validation_Tubulars_Cement_Density => ResourceManager.GetString("Validation_Tubulars_Cement_Density", resourceCulture);

        public static string Validation_Tubulars_Cement_Top => ResourceManager.GetString("Validation_Tubulars_Cement_Top", resourceCulture);

        public static string Validation_Tubulars_ConcentricTwoTubingWithSameMD => ResourceManager.GetString("Validation_Tubulars_ConcentricTwoTubingWithSameMD", resourceCulture);

        public static string Validation_Tubulars_Density => ResourceManager.GetString("Validation_Tubulars_Density", resourceCulture);

        public static string Validation_Tubulars_Grade => ResourceManager.GetString("Validation_Tubulars_Grade", resourceCulture);

        public static string Validation_Tubulars_ID => ResourceManager.GetString("Validation_Tubulars_ID", resourceCulture);

        public static string Validation_Tubulars_LongStringShorterThanShortString => ResourceManager.GetString("Validation_Tubulars_LongStringShorterThanShortString", resourceCulture);

        public static string Validation_Tubulars_MustHaveHigherMeasuredDepth => ResourceManager.GetString("Validation_Tubulars_MustHaveHigherMeasuredDepth", resourceCulture);

        public static string Validation_Tubulars_NoGapInTubingString => ResourceManager.GetString("Validation_Tubulars_NoGapInTubingString", resourceCulture);

        public static string Validation_Tubulars_OutermostCannotBeLiner => ResourceManager.GetString("Validation_Tubulars_OutermostCannotBeLiner", resourceCulture);

        public static string Validation_Tubulars_Outside_Diameter => ResourceManager.GetString("Validation_Tubulars_Outside_Diameter", resourceCulture);

        public static string Validation_Tubulars_Roughness => ResourceManager.GetString("Validation_Tubulars_Roughness", resourceCulture);

        public static string Validation_Tubulars_ShouldBeLongerThan => ResourceManager.GetString("Validation_Tubulars_ShouldBeLongerThan", resourceCulture);

        public static string Validation_Tubulars_ShouldGoDeeperThan => ResourceManager.GetString("Validation_Tubulars_ShouldGoDeeperThan", resourceCulture);

        public static string Validation_Tubulars_TailTubingLongerThanCasing => ResourceManager.GetString("Validation_Tubulars_TailTubingLongerThanCasing", resourceCulture);

        public static string Validation_Tubulars_TailTubingMustBeBelowTubing => ResourceManager.GetString("Validation_Tubulars_TailTubingMustBeBelowTubing", resourceCulture);

        public static string Validation_Tubulars_ToMD => ResourceManager.GetString("Validation_Tubulars_ToMD", resourceCulture);

        public static string Validation_Tubulars_TooSmallToFitInnerTubing => ResourceManager.GetString("Validation_Tubulars_TooSmallToFitInnerTubing", resourceCulture);

        public static string Validation_Tubulars_TooWideToFitInside => ResourceManager.GetString("Validation_Tubulars_TooWideToFitInside", resourceCulture);

        public static string Validation_Tubulars_TopMD => ResourceManager.GetString("Validation_Tubulars_TopMD", resourceCulture);

        public static string Validation_Tubulars_TubingLongerThanCasing => ResourceManager.GetString("Validation_Tubulars_TubingLongerThanCasing", resourceCulture);

        public static string Validation_Tubulars_WallThickness => ResourceManager.GetString("Validation_Tubulars_WallThickness", resourceCulture);

        public static string Validation_TwoPhaseSeparator => ResourceManager.GetString("Validation_TwoPhaseSeparator", resourceCulture);

        public static string Validation_UnSupportedGasOilRatioType => ResourceManager.GetString("Validation_UnSupportedGasOilRatioType", resourceCulture);

        public static string Validation_UnSupportedGasWaterRatioType => ResourceManager.GetString("Validation_UnSupportedGasWaterRatioType", resourceCulture);

        public static string Validation_UnsupportedValueForUndersaturatedOilViscosityCorrelation => ResourceManager.GetString("Validation_UnsupportedValueForUndersaturatedOilViscosityCorrelation", resourceCulture);

        public static string Validation_UserEquipment => ResourceManager.GetString("Validation_UserEquipment", resourceCulture);

        public static string Validation_VFPTablesOperation => ResourceManager.GetString("Validation_VFPTablesOperation", resourceCulture);

        public static string Validation_ValidMustBeGreaterEqualZero => ResourceManager.GetString("Validation_ValidMustBeGreaterEqualZero", resourceCulture);

        public static string Validation_ValidRangeFromXtoY => ResourceManager.GetString("Validation_ValidRangeFromXtoY", resourceCulture);

        public static string Validation_ValueBetweenRange => ResourceManager.GetString("Validation_ValueBetweenRange", resourceCulture);

        public static string Validation_VerticalFlowCorrelation => ResourceManager.GetString("Validation_VerticalFlowCorrelation", resourceCulture);

        public static string Validation_Warning => ResourceManager.GetString("Validation_Warning", resourceCulture);

        public static string Validation_Well => ResourceManager.GetString("Validation_Well", resourceCulture);

        public static string Values => ResourceManager.GetString("Values", resourceCulture);

        public static string Valve_RatedGasFlowRate => ResourceManager.GetString("Valve_RatedGasFlowRate", resourceCulture);

        public static string Valve_RatedGasFlowRateTooltip => ResourceManager.GetString("Valve_RatedGasFlowRateTooltip", resourceCulture);

        public static string Water => ResourceManager.GetString("Water", resourceCulture);

        public static string WaterFractionAbbreviation => ResourceManager.GetString("WaterFractionAbbreviation", resourceCulture);

        public static string WaterRateLabel => ResourceManager.GetString("WaterRateLabel", resourceCulture);

        public static string Watercut_Name => ResourceManager.GetString("Watercut_Name", resourceCulture);

        public static string WellOptimizer_Choke => ResourceManager.GetString("WellOptimizer_Choke", resourceCulture);

        public static string WellOptimizer_ESP => ResourceManager.GetString("WellOptimizer_ESP", resourceCulture);

        public static string WellOptimizer_Gaslift => ResourceManager.GetString("WellOptimizer_Gaslift", resourceCulture);

        public static string WellOptimizer_PCP => ResourceManager.GetString("WellOptimizer_PCP", resourceCulture);

        public static string WriteFailed => ResourceManager.GetString("WriteFailed", resourceCulture);

        public static string WritingFluidFilesFailed => ResourceManager.GetString("WritingFluidFilesFailed", resourceCulture);

        public static string out_IPR_AtProductivityIndexMaxDescription => ResourceManager.GetString("out_IPR_AtProductivityIndexMaxDescription", resourceCulture);

        public static string out_IPR_AtProductivityIndexMaxName => ResourceManager.GetString("out_IPR_AtProductivityIndexMaxName", resourceCulture);

        public static string out_IPR_AtProductivityIndexMax_PressureDescription => ResourceManager.GetString("out_IPR_AtProductivityIndexMax_PressureDescription", resourceCulture);

        public static string out_IPR_AtProductivityIndexMax_PressureName => ResourceManager.GetString("out_IPR_AtProductivityIndexMax_PressureName", resourceCulture);

        public static string out_IPR_AtProductivityIndexMax_RateName => ResourceManager.GetString("out_IPR_AtProductivityIndexMax_RateName", resourceCulture);

        public static string out_Node_VLPDescription => ResourceManager.GetString("out_Node_VLPDescription", resourceCulture);

        public static string out_Node_VLPName => ResourceManager.GetString("out_Node_VLPName", resourceCulture);

        public static string out_Perf_FlowRateDescription => ResourceManager.GetString("out_Perf_FlowRateDescription", resourceCulture);

        public static string out_Perf_FlowRateName => ResourceManager.GetString("out_Perf_FlowRateName", resourceCulture);

        public static string out_Perf_PressureDownstreamOfPerforationDescription => ResourceManager.GetString("out_Perf_PressureDownstreamOfPerforationDescription", resourceCulture);

        public static string out_Perf_PressureDownstreamOfPerforationName => ResourceManager.GetString("out_Perf_PressureDownstreamOfPerforationName", resourceCulture);

        public static string out_Perf_PressureDropDescription => ResourceManager.GetString("out_Perf_PressureDropDescription", resourceCulture);

        public static string out_Perf_PressureDropName => ResourceManager.GetString("out_Perf_PressureDropName", resourceCulture);

        public static string out_Perf_PressureUpstreamOfPerforationDescription => ResourceManager.GetString("out_Perf_PressureUpstreamOfPerforationDescription", resourceCulture);

        public static string out_Perf_PressureUpstreamOfPerforationName => ResourceManager.GetString("out_Perf_PressureUpstreamOfPerforationName", resourceCulture);

        public static string out_Physics_ReynoldsNumber_BorePerfDescription => ResourceManager.GetString("out_Physics_ReynoldsNumber_BorePerfDescription", resourceCulture);

        public static string out_Physics_ReynoldsNumber_BorePerfName => ResourceManager.GetString("out_Physics_ReynoldsNumber_BorePerfName", resourceCulture);

        public static string AppInput_GaslifterCoverageComplete => ResourceManager.GetString("AppInput_GaslifterCoverageComplete", resourceCulture);
        public static string BypassValve => ResourceManager.GetString("BypassValve", resourceCulture);
        public static string CementTop => ResourceManager.GetString("CementTop", resourceCulture);
        public static string ConnectionPointToWellhead => ResourceManager.GetString("ConnectionPointToWellhead", resourceCulture);
        public static string Description => ResourceManager.GetString("Description", resourceCulture);
        public static string ElevationDifferenceBetweenCsgExtremitiesAndPerfoInterval => ResourceManager.GetString("ElevationDifferenceBetweenCsgExtremitiesAndPerfoInterval", resourceCulture);
        public static string ElevationDifferenceBetweenCsgExtremitiesAndWellheadConnection => ResourceManager.GetString("ElevationDifferenceBetweenCsgExtremitiesAndWellheadConnection", resourceCulture);
        public static string EnableTOCRequiredValidation => ResourceManager.GetString("EnableTOCRequiredValidation", resourceCulture);
        public static string Engine_Completed => ResourceManager.GetString("Engine_Completed", resourceCulture);
        public static string Expected_DNS_GasliftDesignOperation => ResourceManager.GetString("Expected_DNS_GasliftDesignOperation", resourceCulture);
        public static string Fluid_Density => ResourceManager.GetString("Fluid_Density", resourceCulture);
        public static string Fluidlink_ReservoirArea => ResourceManager.GetString("Fluidlink_ReservoirArea", resourceCulture);
        public static string Generate_PTProfile_Results => ResourceManager.GetString("Generate_PTProfile_Results", resourceCulture);
        public static string GetGasLiftResults_RunOperationAsync_Async_task_not_completed => ResourceManager.GetString("GetGasLiftResults_RunOperationAsync_Async_task_not_completed", resourceCulture);
        public static string Handling_cancelled_task => ResourceManager.GetString("Handling_cancelled_task", resourceCulture);
        public static string Handling_completed_task => ResourceManager.GetString("Handling_completed_task", resourceCulture);
        public static string Handling_faulted_task => ResourceManager.GetString("Handling_faulted_task", resourceCulture);
        public static string HorizontalPermeabilityXDirection => ResourceManager.GetString("HorizontalPermeabilityXDirection", resourceCulture);
        public static string HorizontalPermeabilityYDirection => ResourceManager.GetString("HorizontalPermeabilityYDirection", resourceCulture);
        public static string HydraulicFracHalf => ResourceManager.GetString("HydraulicFracHalf", resourceCulture);
        public static string HydraulicFracWidth => ResourceManager.GetString("HydraulicFracWidth", resourceCulture);
        public static string InitialFlowModel => ResourceManager.GetString("InitialFlowModel", resourceCulture);
        public static string LastDeviatedMeasurementYear => ResourceManager.GetString("LastDeviatedMeasurementYear", resourceCulture);
        public static string MessageCenterCategory_DownholeEngine => ResourceManager.GetString("MessageCenterCategory_DownholeEngine", resourceCulture);
        public static string MessageCenterCategory_GasliftDesign => ResourceManager.GetString("MessageCenterCategory_GasliftDesign", resourceCulture);
        public static string ModelRadius => ResourceManager.GetString("ModelRadius", resourceCulture);
        public static string Must_be_GasliftDesignOperation => ResourceManager.GetString("Must_be_GasliftDesignOperation", resourceCulture);
        public static string NA_Error => ResourceManager.GetString("NA_Error", resourceCulture);
        public static string No_results => ResourceManager.GetString("No_results", resourceCulture);
        public static string NumWingCrack => ResourceManager.GetString("NumWingCrack", resourceCulture);
        public static string Phantom_CVEnabled => ResourceManager.GetString("Phantom_CVEnabled", resourceCulture);
        public static string Phantom_DesignMethod => ResourceManager.GetString("Phantom_DesignMethod", resourceCulture);
        public static string Phantom_GLDesignDepth => ResourceManager.GetString("Phantom_GLDesignDepth", resourceCulture);
        public static string Phantom_IpoTreatAsClosingPressure => ResourceManager.GetString("Phantom_IpoTreatAsClosingPressure", resourceCulture);
        public static string Phantom_KickoffPressure => ResourceManager.GetString("Phantom_KickoffPressure", resourceCulture);
        public static string Phantom_PrioritizeHighestOptimalDesignRate => ResourceManager.GetString("Phantom_PrioritizeHighestOptimalDesignRate", resourceCulture);
        public static string Phantom_ValveType => ResourceManager.GetString("Phantom_ValveType", resourceCulture);
        public static string Phantom_VpcActiveDnsWithValvesUnsupported => ResourceManager.GetString("Phantom_VpcActiveDnsWithValvesUnsupported", resourceCulture);
        public static string ProductivityIndex => ResourceManager.GetString("ProductivityIndex", resourceCulture);
        public static string RadiusOfExternalBoundary => ResourceManager.GetString("RadiusOfExternalBoundary", resourceCulture);
        public static string Running_the_engine => ResourceManager.GetString("Running_the_engine", resourceCulture);
        public static string Starting_Task => ResourceManager.GetString("Starting_Task", resourceCulture);
        public static string StimulatedReservoirVolume => ResourceManager.GetString("StimulatedReservoirVolume", resourceCulture);
        public static string Task_completed => ResourceManager.GetString("Task_completed", resourceCulture);
        public static string Task_failed => ResourceManager.GetString("Task_failed", resourceCulture);
        public static string Validation_BoundaryCondition => ResourceManager.GetString("Validation_BoundaryCondition", resourceCulture);
        public static string Validation_DesignProductionRate => ResourceManager.GetString("Validation_DesignProductionRate", resourceCulture);
        public static string Validation_ESPD_Producer => ResourceManager.GetString("Validation_ESPD_Producer", resourceCulture);
        public static string Validation_PerforationInterval => ResourceManager.GetString("Validation_PerforationInterval", resourceCulture);
        public static string Validation_Pump => ResourceManager.GetString("Validation_Pump", resourceCulture);
        public static string Validation_PumpDepth => ResourceManager.GetString("Validation_PumpDepth", resourceCulture);
        public static string Wellbore => ResourceManager.GetString("Wellbore", resourceCulture);
    }
}
