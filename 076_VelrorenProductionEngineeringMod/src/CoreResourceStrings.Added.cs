namespace Velroren.Production.Engineering.Model.StandardDomain
{
    // Texts the callers read that the generated parts of this class lack; their keys are in the .resx.
    public partial class CoreResourceStrings
    {
        public static string AtPath => ResourceManager.GetString("AtPath", uhp59whgk_4xvh5);

        public static string BC_FlowRateValidation => ResourceManager.GetString("BC_FlowRateValidation", uhp59whgk_4xvh5);

        public static string BC_PressureValidation => ResourceManager.GetString("BC_PressureValidation", uhp59whgk_4xvh5);

        public static string BC_TemperatureValidation => ResourceManager.GetString("BC_TemperatureValidation", uhp59whgk_4xvh5);

        public static string BellowsAreaHeader => ResourceManager.GetString("BellowsAreaHeader", uhp59whgk_4xvh5);

        public static string CPAtValveHeader => ResourceManager.GetString("CPAtValveHeader", uhp59whgk_4xvh5);

        public static string Chloride => ResourceManager.GetString("Chloride", uhp59whgk_4xvh5);

        public static string ChokeSize => ResourceManager.GetString("ChokeSize", uhp59whgk_4xvh5);

        public static string CloseBracket => ResourceManager.GetString("CloseBracket", uhp59whgk_4xvh5);

        public static string Comma => ResourceManager.GetString("Comma", uhp59whgk_4xvh5);

        public static string ControlVariables => ResourceManager.GetString("ControlVariables", uhp59whgk_4xvh5);

        public static string CoordSystemReference => ResourceManager.GetString("CoordSystemReference", uhp59whgk_4xvh5);

        public static string DIP_AmbTemp => ResourceManager.GetString("DIP_AmbTemp", uhp59whgk_4xvh5);

        public static string DIP_CalculationModeResult => ResourceManager.GetString("DIP_CalculationModeResult", uhp59whgk_4xvh5);

        public static string DIP_DeepestInjectionPoint => ResourceManager.GetString("DIP_DeepestInjectionPoint", uhp59whgk_4xvh5);

        public static string DIP_ProTemp => ResourceManager.GetString("DIP_ProTemp", uhp59whgk_4xvh5);

        public static string DIP_Production => ResourceManager.GetString("DIP_Production", uhp59whgk_4xvh5);

        public static string DIP_Temperature => ResourceManager.GetString("DIP_Temperature", uhp59whgk_4xvh5);

        public static string DampingLevel => ResourceManager.GetString("DampingLevel", uhp59whgk_4xvh5);

        public static string DampingThreshold => ResourceManager.GetString("DampingThreshold", uhp59whgk_4xvh5);

        public static string DatastreamMIME_PlainText => ResourceManager.GetString("DatastreamMIME_PlainText", uhp59whgk_4xvh5);

        public static string DefaultComponentName => ResourceManager.GetString("DefaultComponentName", uhp59whgk_4xvh5);

        public static string Default_ComputationSegmentLength => ResourceManager.GetString("Default_ComputationSegmentLength", uhp59whgk_4xvh5);

        public static string Default_ESPSlippageFactor => ResourceManager.GetString("Default_ESPSlippageFactor", uhp59whgk_4xvh5);

        public static string Default_NumberOfSegmentsPerReportInterval => ResourceManager.GetString("Default_NumberOfSegmentsPerReportInterval", uhp59whgk_4xvh5);

        public static string Default_ReportIntervalLength => ResourceManager.GetString("Default_ReportIntervalLength", uhp59whgk_4xvh5);

        public static string Default_WaterCutForInversionPEF => ResourceManager.GetString("Default_WaterCutForInversionPEF", uhp59whgk_4xvh5);

        public static string DegreeFahrenheit => ResourceManager.GetString("DegreeFahrenheit", uhp59whgk_4xvh5);

        public static string DeleteFileFailed => ResourceManager.GetString("DeleteFileFailed", uhp59whgk_4xvh5);

        public static string DepthHeader => ResourceManager.GetString("DepthHeader", uhp59whgk_4xvh5);

        public static string DeviationSurvey_Angle => ResourceManager.GetString("DeviationSurvey_Angle", uhp59whgk_4xvh5);

        public static string DischargeTemperature => ResourceManager.GetString("DischargeTemperature", uhp59whgk_4xvh5);

        public static string DomainObjectType_Zone_SN => ResourceManager.GetString("DomainObjectType_Zone_SN", uhp59whgk_4xvh5);

        public static string ESPFrequency => ResourceManager.GetString("ESPFrequency", uhp59whgk_4xvh5);

        public static string EngineClient_MPIInvocation => ResourceManager.GetString("EngineClient_MPIInvocation", uhp59whgk_4xvh5);

        public static string EngineClient_SerialInvocation => ResourceManager.GetString("EngineClient_SerialInvocation", uhp59whgk_4xvh5);

        public static string ErrorProfileMessage => ResourceManager.GetString("ErrorProfileMessage", uhp59whgk_4xvh5);

        public static string Error_Cannot_Assign_Template_As_Associated_Fluid => ResourceManager.GetString("Error_Cannot_Assign_Template_As_Associated_Fluid", uhp59whgk_4xvh5);

        public static string Error_SavingPipe => ResourceManager.GetString("Error_SavingPipe", uhp59whgk_4xvh5);

        public static string Error_Unexpected_WellHeadIsNull => ResourceManager.GetString("Error_Unexpected_WellHeadIsNull", uhp59whgk_4xvh5);

        public static string FDampingLevel => ResourceManager.GetString("FDampingLevel", uhp59whgk_4xvh5);

        public static string FMaxIterPrecon => ResourceManager.GetString("FMaxIterPrecon", uhp59whgk_4xvh5);

        public static string FMinDampingLevel => ResourceManager.GetString("FMinDampingLevel", uhp59whgk_4xvh5);

        public static string FailureTolerance => ResourceManager.GetString("FailureTolerance", uhp59whgk_4xvh5);

        public static string FileNameFault => ResourceManager.GetString("FileNameFault", uhp59whgk_4xvh5);

        public static string FlowRate => ResourceManager.GetString("FlowRate", uhp59whgk_4xvh5);

        public static string Flowline_BetweenFlowlines_Junction => ResourceManager.GetString("Flowline_BetweenFlowlines_Junction", uhp59whgk_4xvh5);

        public static string FluidComponentSalt => ResourceManager.GetString("FluidComponentSalt", uhp59whgk_4xvh5);

        public static string FluidData_InvalidData => ResourceManager.GetString("FluidData_InvalidData", uhp59whgk_4xvh5);

        public static string FluidGenerationExportToFileFailed => ResourceManager.GetString("FluidGenerationExportToFileFailed", uhp59whgk_4xvh5);

        public static string FluidPackage_unableToFindComponentLibrary => ResourceManager.GetString("FluidPackage_unableToFindComponentLibrary", uhp59whgk_4xvh5);

        public static string FluidTag => ResourceManager.GetString("FluidTag", uhp59whgk_4xvh5);

        public static string GasLiftInfoName => ResourceManager.GetString("GasLiftInfoName", uhp59whgk_4xvh5);

        public static string GasLiftInfoValveFilteredValves => ResourceManager.GetString("GasLiftInfoValveFilteredValves", uhp59whgk_4xvh5);

        public static string GasLiftInfoValveRedesignType => ResourceManager.GetString("GasLiftInfoValveRedesignType", uhp59whgk_4xvh5);

        public static string GasLiftRate => ResourceManager.GetString("GasLiftRate", uhp59whgk_4xvh5);

        public static string GasRateLabel => ResourceManager.GetString("GasRateLabel", uhp59whgk_4xvh5);

        public static string Gaslift => ResourceManager.GetString("Gaslift", uhp59whgk_4xvh5);

        public static string GeneralParameters => ResourceManager.GetString("GeneralParameters", uhp59whgk_4xvh5);

        public static string IDHeader => ResourceManager.GetString("IDHeader", uhp59whgk_4xvh5);

        public static string IEquipment_OutletPort_OutletPortNotSupportedErrorMessage => ResourceManager.GetString("IEquipment_OutletPort_OutletPortNotSupportedErrorMessage", uhp59whgk_4xvh5);

        public static string InletPressureLabel => ResourceManager.GetString("InletPressureLabel", uhp59whgk_4xvh5);

        public static string InnerException => ResourceManager.GetString("InnerException", uhp59whgk_4xvh5);

        public static string KeepStreamDensityDesc => ResourceManager.GetString("KeepStreamDensityDesc", uhp59whgk_4xvh5);

        public static string KeepStreamDensityName => ResourceManager.GetString("KeepStreamDensityName", uhp59whgk_4xvh5);

        public static string Label_Stability => ResourceManager.GetString("Label_Stability", uhp59whgk_4xvh5);

        public static string Label_Status => ResourceManager.GetString("Label_Status", uhp59whgk_4xvh5);

        public static string LinconvHistCoarseMax => ResourceManager.GetString("LinconvHistCoarseMax", uhp59whgk_4xvh5);

        public static string LiquidRateLabel => ResourceManager.GetString("LiquidRateLabel", uhp59whgk_4xvh5);

        public static string MaxChokeBeanSize => ResourceManager.GetString("MaxChokeBeanSize", uhp59whgk_4xvh5);

        public static string MaxFrequency => ResourceManager.GetString("MaxFrequency", uhp59whgk_4xvh5);

        public static string MaxGasLift => ResourceManager.GetString("MaxGasLift", uhp59whgk_4xvh5);

        public static string MaxInnerIter => ResourceManager.GetString("MaxInnerIter", uhp59whgk_4xvh5);

        public static string MaxInversionWatercutOptionName => ResourceManager.GetString("MaxInversionWatercutOptionName", uhp59whgk_4xvh5);

        public static string MaxIterPrecon => ResourceManager.GetString("MaxIterPrecon", uhp59whgk_4xvh5);

        public static string MaxIterationsPressure => ResourceManager.GetString("MaxIterationsPressure", uhp59whgk_4xvh5);

        public static string MaxOuterIter => ResourceManager.GetString("MaxOuterIter", uhp59whgk_4xvh5);

        public static string MaxSpeed => ResourceManager.GetString("MaxSpeed", uhp59whgk_4xvh5);

        public static string MaximumTotalGasRate => ResourceManager.GetString("MaximumTotalGasRate", uhp59whgk_4xvh5);

        public static string MinChokeBeanSize => ResourceManager.GetString("MinChokeBeanSize", uhp59whgk_4xvh5);

        public static string MinDecSinkRate => ResourceManager.GetString("MinDecSinkRate", uhp59whgk_4xvh5);

        public static string MinHUfloodGas => ResourceManager.GetString("MinHUfloodGas", uhp59whgk_4xvh5);

        public static string MinLiquidPotential => ResourceManager.GetString("MinLiquidPotential", uhp59whgk_4xvh5);

        public static string MinPumpSpeed => ResourceManager.GetString("MinPumpSpeed", uhp59whgk_4xvh5);

        public static string MinReservoirPressure => ResourceManager.GetString("MinReservoirPressure", uhp59whgk_4xvh5);

        public static string MinTotalAirInjectionRate => ResourceManager.GetString("MinTotalAirInjectionRate", uhp59whgk_4xvh5);

        public static string MinTotalGasRate => ResourceManager.GetString("MinTotalGasRate", uhp59whgk_4xvh5);

        public static string MinTotalInletFractionGas => ResourceManager.GetString("MinTotalInletFractionGas", uhp59whgk_4xvh5);

        public static string MinTotalInletFractionWater => ResourceManager.GetString("MinTotalInletFractionWater", uhp59whgk_4xvh5);

        public static string MinTotalSinkRate => ResourceManager.GetString("MinTotalSinkRate", uhp59whgk_4xvh5);

        public static string MinTotalSteamRate => ResourceManager.GetString("MinTotalSteamRate", uhp59whgk_4xvh5);

        public static string ModelConnectionKey_DataSource => ResourceManager.GetString("ModelConnectionKey_DataSource", uhp59whgk_4xvh5);

        public static string ModelOptions_ProjectDisplayVersion => ResourceManager.GetString("ModelOptions_ProjectDisplayVersion", uhp59whgk_4xvh5);

        public static string ModelOptions_ProjectVersionFormat => ResourceManager.GetString("ModelOptions_ProjectVersionFormat", uhp59whgk_4xvh5);

        public static string MustBeSpecifiedPropName => ResourceManager.GetString("MustBeSpecifiedPropName", uhp59whgk_4xvh5);

        public static string NAString => ResourceManager.GetString("NAString", uhp59whgk_4xvh5);

        public static string NoJobsToRunInOperation => ResourceManager.GetString("NoJobsToRunInOperation", uhp59whgk_4xvh5);

        public static string NotSystemPerformanceOperation => ResourceManager.GetString("NotSystemPerformanceOperation", uhp59whgk_4xvh5);

        public static string OPHeader => ResourceManager.GetString("OPHeader", uhp59whgk_4xvh5);

        public static string OV_Erosional_Velocity_Ratio_SN => ResourceManager.GetString("OV_Erosional_Velocity_Ratio_SN", uhp59whgk_4xvh5);

        public static string OV_Flow_Regime_Number_GL => ResourceManager.GetString("OV_Flow_Regime_Number_GL", uhp59whgk_4xvh5);

        public static string OV_Flow_Regime_Number_GL_SN => ResourceManager.GetString("OV_Flow_Regime_Number_GL_SN", uhp59whgk_4xvh5);

        public static string OV_Flow_Regime_Number_OW => ResourceManager.GetString("OV_Flow_Regime_Number_OW", uhp59whgk_4xvh5);

        public static string OV_Flow_Regime_Number_OW_SN => ResourceManager.GetString("OV_Flow_Regime_Number_OW_SN", uhp59whgk_4xvh5);

        public static string OV_Flowing_Gas_Flowrate_In_Situ => ResourceManager.GetString("OV_Flowing_Gas_Flowrate_In_Situ", uhp59whgk_4xvh5);

        public static string OV_Flowing_Gas_Flowrate_In_Situ_SN => ResourceManager.GetString("OV_Flowing_Gas_Flowrate_In_Situ_SN", uhp59whgk_4xvh5);

        public static string OV_Flowing_Gas_Flowrate_Standard => ResourceManager.GetString("OV_Flowing_Gas_Flowrate_Standard", uhp59whgk_4xvh5);

        public static string OV_Flowing_Gas_Flowrate_Standard_SN => ResourceManager.GetString("OV_Flowing_Gas_Flowrate_Standard_SN", uhp59whgk_4xvh5);

        public static string OV_Flowing_Liquid_Flowrate => ResourceManager.GetString("OV_Flowing_Liquid_Flowrate", uhp59whgk_4xvh5);

        public static string OV_Stock_tank_Water_at_Outlet => ResourceManager.GetString("OV_Stock_tank_Water_at_Outlet", uhp59whgk_4xvh5);

        public static string OV_Stock_tank_Water_at_Outlet_SN => ResourceManager.GetString("OV_Stock_tank_Water_at_Outlet_SN", uhp59whgk_4xvh5);

        public static string OV_Stock_tank_Watercut_at_outlet => ResourceManager.GetString("OV_Stock_tank_Watercut_at_outlet", uhp59whgk_4xvh5);

        public static string OV_Stock_tank_Watercut_at_outlet_SN => ResourceManager.GetString("OV_Stock_tank_Watercut_at_outlet_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_GLR => ResourceManager.GetString("OV_Stocktank_GLR", uhp59whgk_4xvh5);

        public static string OV_Stocktank_GLR_SN => ResourceManager.GetString("OV_Stocktank_GLR_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_GOR => ResourceManager.GetString("OV_Stocktank_GOR", uhp59whgk_4xvh5);

        public static string OV_Stocktank_GOR_SN => ResourceManager.GetString("OV_Stocktank_GOR_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_GWR => ResourceManager.GetString("OV_Stocktank_GWR", uhp59whgk_4xvh5);

        public static string OV_Stocktank_GWR_SN => ResourceManager.GetString("OV_Stocktank_GWR_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Gas_Density => ResourceManager.GetString("OV_Stocktank_Gas_Density", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Gas_Density_SN => ResourceManager.GetString("OV_Stocktank_Gas_Density_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Gas_Flowrate => ResourceManager.GetString("OV_Stocktank_Gas_Flowrate", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Gas_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Gas_Flowrate_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Gas_Mass_Flowrate => ResourceManager.GetString("OV_Stocktank_Gas_Mass_Flowrate", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Gas_Mass_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Gas_Mass_Flowrate_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Gas_Specific_Gravity => ResourceManager.GetString("OV_Stocktank_Gas_Specific_Gravity", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Gas_Specific_Gravity_SN => ResourceManager.GetString("OV_Stocktank_Gas_Specific_Gravity_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_LGR => ResourceManager.GetString("OV_Stocktank_LGR", uhp59whgk_4xvh5);

        public static string OV_Stocktank_LGR_SN => ResourceManager.GetString("OV_Stocktank_LGR_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Liquid_Flowrate => ResourceManager.GetString("OV_Stocktank_Liquid_Flowrate", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Liquid_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Liquid_Flowrate_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_OGR => ResourceManager.GetString("OV_Stocktank_OGR", uhp59whgk_4xvh5);

        public static string OV_Stocktank_OGR_SN => ResourceManager.GetString("OV_Stocktank_OGR_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Oil_Density => ResourceManager.GetString("OV_Stocktank_Oil_Density", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Oil_Density_SN => ResourceManager.GetString("OV_Stocktank_Oil_Density_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Oil_Flowrate => ResourceManager.GetString("OV_Stocktank_Oil_Flowrate", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Oil_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Oil_Flowrate_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Oil_Mass_Flowrate => ResourceManager.GetString("OV_Stocktank_Oil_Mass_Flowrate", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Oil_Mass_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Oil_Mass_Flowrate_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_WCT => ResourceManager.GetString("OV_Stocktank_WCT", uhp59whgk_4xvh5);

        public static string OV_Stocktank_WCT_SN => ResourceManager.GetString("OV_Stocktank_WCT_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_WGR => ResourceManager.GetString("OV_Stocktank_WGR", uhp59whgk_4xvh5);

        public static string OV_Stocktank_WGR_SN => ResourceManager.GetString("OV_Stocktank_WGR_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Water_Density => ResourceManager.GetString("OV_Stocktank_Water_Density", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Water_Density_SN => ResourceManager.GetString("OV_Stocktank_Water_Density_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Water_Flowrate => ResourceManager.GetString("OV_Stocktank_Water_Flowrate", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Water_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Water_Flowrate_SN", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Water_Mass_Flowrate => ResourceManager.GetString("OV_Stocktank_Water_Mass_Flowrate", uhp59whgk_4xvh5);

        public static string OV_Stocktank_Water_Mass_Flowrate_SN => ResourceManager.GetString("OV_Stocktank_Water_Mass_Flowrate_SN", uhp59whgk_4xvh5);

        public static string ObjectiveFunctionMaximumOilRate => ResourceManager.GetString("ObjectiveFunctionMaximumOilRate", uhp59whgk_4xvh5);

        public static string OneOfTwoRequired => ResourceManager.GetString("OneOfTwoRequired", uhp59whgk_4xvh5);

        public static string OpEngineDataKeyAdded => ResourceManager.GetString("OpEngineDataKeyAdded", uhp59whgk_4xvh5);

        public static string OpIdEngineDataExists => ResourceManager.GetString("OpIdEngineDataExists", uhp59whgk_4xvh5);

        public static string OpenBracket => ResourceManager.GetString("OpenBracket", uhp59whgk_4xvh5);

        public static string OperationFailed => ResourceManager.GetString("OperationFailed", uhp59whgk_4xvh5);

        public static string OperationNameDefault => ResourceManager.GetString("OperationNameDefault", uhp59whgk_4xvh5);

        public static string OperationStarted => ResourceManager.GetString("OperationStarted", uhp59whgk_4xvh5);

        public static string Operation_Import_Update_Perforations_Cant_Find_In_New_Well => ResourceManager.GetString("Operation_Import_Update_Perforations_Cant_Find_In_New_Well", uhp59whgk_4xvh5);

        public static string Operation_Import_Update_Perforations_Different_Number_of_Boundary => ResourceManager.GetString("Operation_Import_Update_Perforations_Different_Number_of_Boundary", uhp59whgk_4xvh5);

        public static string Operation_Import_Update_Perforations_Number_Different1_Name_Well => ResourceManager.GetString("Operation_Import_Update_Perforations_Number_Different1_Name_Well", uhp59whgk_4xvh5);

        public static string OptimizationMaxLiquidRate => ResourceManager.GetString("OptimizationMaxLiquidRate", uhp59whgk_4xvh5);

        public static string OptimizationMaxProdGas => ResourceManager.GetString("OptimizationMaxProdGas", uhp59whgk_4xvh5);

        public static string OptimizationMaxTotalGas => ResourceManager.GetString("OptimizationMaxTotalGas", uhp59whgk_4xvh5);

        public static string OptimizerGaslift => ResourceManager.GetString("OptimizerGaslift", uhp59whgk_4xvh5);

        public static string OptimizerGasliftInjectionRate => ResourceManager.GetString("OptimizerGasliftInjectionRate", uhp59whgk_4xvh5);

        public static string OptimizerMinimumInjection => ResourceManager.GetString("OptimizerMinimumInjection", uhp59whgk_4xvh5);

        public static string OptimizerMinimumTwoPumpsMessage => ResourceManager.GetString("OptimizerMinimumTwoPumpsMessage", uhp59whgk_4xvh5);

        public static string OptimizerMustBeGreaterThan => ResourceManager.GetString("OptimizerMustBeGreaterThan", uhp59whgk_4xvh5);

        public static string OptimizerMustBeSmallerThan => ResourceManager.GetString("OptimizerMustBeSmallerThan", uhp59whgk_4xvh5);

        public static string OptimizerSearchPowerGap => ResourceManager.GetString("OptimizerSearchPowerGap", uhp59whgk_4xvh5);

        public static string Out_SystemPressureTraverseCurve => ResourceManager.GetString("Out_SystemPressureTraverseCurve", uhp59whgk_4xvh5);

        public static string OutletPressureLabel => ResourceManager.GetString("OutletPressureLabel", uhp59whgk_4xvh5);

        public static string PCP => ResourceManager.GetString("PCP", uhp59whgk_4xvh5);

        public static string PCPSpeed => ResourceManager.GetString("PCPSpeed", uhp59whgk_4xvh5);

        public static string PTROHeader => ResourceManager.GetString("PTROHeader", uhp59whgk_4xvh5);

        public static string ParameterListNotMatched => ResourceManager.GetString("ParameterListNotMatched", uhp59whgk_4xvh5);

        public static string PhaseRatioGLR => ResourceManager.GetString("PhaseRatioGLR", uhp59whgk_4xvh5);

        public static string PhaseRatioGOR => ResourceManager.GetString("PhaseRatioGOR", uhp59whgk_4xvh5);

        public static string PhaseRatioGWR => ResourceManager.GetString("PhaseRatioGWR", uhp59whgk_4xvh5);

        public static string PhaseRatioLGR => ResourceManager.GetString("PhaseRatioLGR", uhp59whgk_4xvh5);

        public static string PhaseRatioOGR => ResourceManager.GetString("PhaseRatioOGR", uhp59whgk_4xvh5);

        public static string PhaseRatioWGR => ResourceManager.GetString("PhaseRatioWGR", uhp59whgk_4xvh5);

        public static string PhaseRatioWaterCut => ResourceManager.GetString("PhaseRatioWaterCut", uhp59whgk_4xvh5);

        public static string PreconConvergence => ResourceManager.GetString("PreconConvergence", uhp59whgk_4xvh5);

        public static string PreconConvergenceSpan => ResourceManager.GetString("PreconConvergenceSpan", uhp59whgk_4xvh5);

        public static string PressureTolerance => ResourceManager.GetString("PressureTolerance", uhp59whgk_4xvh5);

        public static string ProfileItemMissingSpotReportsNote => ResourceManager.GetString("ProfileItemMissingSpotReportsNote", uhp59whgk_4xvh5);

        public static string ProfileItemName => ResourceManager.GetString("ProfileItemName", uhp59whgk_4xvh5);

        public static string Properties => ResourceManager.GetString("Properties", uhp59whgk_4xvh5);

        public static string PropertyName_DesignEfficiency => ResourceManager.GetString("PropertyName_DesignEfficiency", uhp59whgk_4xvh5);

        public static string PropertyName_Efficiency => ResourceManager.GetString("PropertyName_Efficiency", uhp59whgk_4xvh5);

        public static string PropertyName_HeadDesign => ResourceManager.GetString("PropertyName_HeadDesign", uhp59whgk_4xvh5);

        public static string PropertyName_PowerDesign => ResourceManager.GetString("PropertyName_PowerDesign", uhp59whgk_4xvh5);

        public static string PropertyName_PressureRatio => ResourceManager.GetString("PropertyName_PressureRatio", uhp59whgk_4xvh5);

        public static string PropertyName_RateDesign => ResourceManager.GetString("PropertyName_RateDesign", uhp59whgk_4xvh5);

        public static string PropertyName_TemperatureDifferential => ResourceManager.GetString("PropertyName_TemperatureDifferential", uhp59whgk_4xvh5);

        public static string PumpLiftMethod => ResourceManager.GetString("PumpLiftMethod", uhp59whgk_4xvh5);

        public static string PumpResultCategoryGeneralParameters => ResourceManager.GetString("PumpResultCategoryGeneralParameters", uhp59whgk_4xvh5);

        public static string PumpSpeedFactor => ResourceManager.GetString("PumpSpeedFactor", uhp59whgk_4xvh5);

        public static string ResultUpgradeErrorMessage => ResourceManager.GetString("ResultUpgradeErrorMessage", uhp59whgk_4xvh5);

        public static string ResultVarDiscardFluidInSeparatorDesc => ResourceManager.GetString("ResultVarDiscardFluidInSeparatorDesc", uhp59whgk_4xvh5);

        public static string ResultVarDiscardFluidInSeparatorName => ResourceManager.GetString("ResultVarDiscardFluidInSeparatorName", uhp59whgk_4xvh5);

        public static string ResultVarHeepFluidInSeparatorDesc => ResourceManager.GetString("ResultVarHeepFluidInSeparatorDesc", uhp59whgk_4xvh5);

        public static string ResultVarHeepFluidInSeparatorName => ResourceManager.GetString("ResultVarHeepFluidInSeparatorName", uhp59whgk_4xvh5);

        public static string ResultVarMassRateRemovedFromStreamDesc => ResourceManager.GetString("ResultVarMassRateRemovedFromStreamDesc", uhp59whgk_4xvh5);

        public static string ResultVarMassRateRemovedFromStreamName => ResourceManager.GetString("ResultVarMassRateRemovedFromStreamName", uhp59whgk_4xvh5);

        public static string ResultsDescriptionAssociated => ResourceManager.GetString("ResultsDescriptionAssociated", uhp59whgk_4xvh5);

        public static string ResultsDescriptionMaterial => ResourceManager.GetString("ResultsDescriptionMaterial", uhp59whgk_4xvh5);

        public static string RunTimeError_BinaryDataType => ResourceManager.GetString("RunTimeError_BinaryDataType", uhp59whgk_4xvh5);

        public static string RunTimeError_CaseFileDataItemName => ResourceManager.GetString("RunTimeError_CaseFileDataItemName", uhp59whgk_4xvh5);

        public static string RunTimeError_NWXFileDataItemName => ResourceManager.GetString("RunTimeError_NWXFileDataItemName", uhp59whgk_4xvh5);

        public static string RunTimeError_ProFileDataItemName => ResourceManager.GetString("RunTimeError_ProFileDataItemName", uhp59whgk_4xvh5);

        public static string Simulation_Task => ResourceManager.GetString("Simulation_Task", uhp59whgk_4xvh5);

        public static string Space => ResourceManager.GetString("Space", uhp59whgk_4xvh5);

        public static string Spinner_ConGasInjRatePoW => ResourceManager.GetString("Spinner_ConGasInjRatePoW", uhp59whgk_4xvh5);

        public static string Spinner_ConGasliftRate => ResourceManager.GetString("Spinner_ConGasliftRate", uhp59whgk_4xvh5);

        public static string Spinner_FixedPower => ResourceManager.GetString("Spinner_FixedPower", uhp59whgk_4xvh5);

        public static string Spinner_MinPower => ResourceManager.GetString("Spinner_MinPower", uhp59whgk_4xvh5);

        public static string SpotReport_FlowMapPrefix => ResourceManager.GetString("SpotReport_FlowMapPrefix", uhp59whgk_4xvh5);

        public static string StockTankBwpd => ResourceManager.GetString("StockTankBwpd", uhp59whgk_4xvh5);

        public static string StockTankRmftpd => ResourceManager.GetString("StockTankRmftpd", uhp59whgk_4xvh5);

        public static string SurveyData => ResourceManager.GetString("SurveyData", uhp59whgk_4xvh5);

        public static string SystemDataSensitivityLabel => ResourceManager.GetString("SystemDataSensitivityLabel", uhp59whgk_4xvh5);

        public static string SystemPerformance_CaseEndedInError => ResourceManager.GetString("SystemPerformance_CaseEndedInError", uhp59whgk_4xvh5);

        public static string SystemPerformance_CaseNameFormat => ResourceManager.GetString("SystemPerformance_CaseNameFormat", uhp59whgk_4xvh5);

        public static string SystemPerformance_CaseTemplateName => ResourceManager.GetString("SystemPerformance_CaseTemplateName", uhp59whgk_4xvh5);

        public static string TASK_OPERATION_DATA_COMPARISON_OUTPUT => ResourceManager.GetString("TASK_OPERATION_DATA_COMPARISON_OUTPUT", uhp59whgk_4xvh5);

        public static string TASK_OPERATION_DATA_MACTHING_OUTPUT => ResourceManager.GetString("TASK_OPERATION_DATA_MACTHING_OUTPUT", uhp59whgk_4xvh5);

        public static string TASK_OPERATION_INFLOWVECTOR_GENERATION_OUTPUT => ResourceManager.GetString("TASK_OPERATION_INFLOWVECTOR_GENERATION_OUTPUT", uhp59whgk_4xvh5);

        public static string TASK_OPERATION_NETWORK_SIMULATION_OUTPUT => ResourceManager.GetString("TASK_OPERATION_NETWORK_SIMULATION_OUTPUT", uhp59whgk_4xvh5);

        public static string TASK_OPERATION_NODAL_SIMULATION_OUTPUT => ResourceManager.GetString("TASK_OPERATION_NODAL_SIMULATION_OUTPUT", uhp59whgk_4xvh5);

        public static string TASK_OPERATION_PT_PROFILE_GENERATION_OUTPUT => ResourceManager.GetString("TASK_OPERATION_PT_PROFILE_GENERATION_OUTPUT", uhp59whgk_4xvh5);

        public static string TASK_OPERATION_SYSTEM_ANALYSIS_OUTPUT => ResourceManager.GetString("TASK_OPERATION_SYSTEM_ANALYSIS_OUTPUT", uhp59whgk_4xvh5);

        public static string TASK_OPERATION_SYSTEM_PERFORMANCE_RESULTS_OUTPUT => ResourceManager.GetString("TASK_OPERATION_SYSTEM_PERFORMANCE_RESULTS_OUTPUT", uhp59whgk_4xvh5);

        public static string TASK_OPERATION_VFP_TABLES_EXPORT_OUTPUT => ResourceManager.GetString("TASK_OPERATION_VFP_TABLES_EXPORT_OUTPUT", uhp59whgk_4xvh5);

        public static string TOL_ML => ResourceManager.GetString("TOL_ML", uhp59whgk_4xvh5);

        public static string TOL_ML_Prime => ResourceManager.GetString("TOL_ML_Prime", uhp59whgk_4xvh5);

        public static string TPAtValveHeader => ResourceManager.GetString("TPAtValveHeader", uhp59whgk_4xvh5);

        public static string TVDHeader => ResourceManager.GetString("TVDHeader", uhp59whgk_4xvh5);

        public static string TableNamesTag => ResourceManager.GetString("TableNamesTag", uhp59whgk_4xvh5);

        public static string TaskArgumentIsNull => ResourceManager.GetString("TaskArgumentIsNull", uhp59whgk_4xvh5);

        public static string TesRackTemperatureHeader => ResourceManager.GetString("TesRackTemperatureHeader", uhp59whgk_4xvh5);

        public static string ToleranceFailure => ResourceManager.GetString("ToleranceFailure", uhp59whgk_4xvh5);

        public static string TolerancePressure => ResourceManager.GetString("TolerancePressure", uhp59whgk_4xvh5);

        public static string UnitsFt => ResourceManager.GetString("UnitsFt", uhp59whgk_4xvh5);

        public static string UnitsKgs => ResourceManager.GetString("UnitsKgs", uhp59whgk_4xvh5);

        public static string UnitsLbft3 => ResourceManager.GetString("UnitsLbft3", uhp59whgk_4xvh5);

        public static string UnitsMmscfd => ResourceManager.GetString("UnitsMmscfd", uhp59whgk_4xvh5);

        public static string UnitsPsia => ResourceManager.GetString("UnitsPsia", uhp59whgk_4xvh5);

        public static string UnitsSCF => ResourceManager.GetString("UnitsSCF", uhp59whgk_4xvh5);

        public static string VALVECDHeader => ResourceManager.GetString("VALVECDHeader", uhp59whgk_4xvh5);

        public static string VALVEDPHeader => ResourceManager.GetString("VALVEDPHeader", uhp59whgk_4xvh5);

        public static string VALVEHeader => ResourceManager.GetString("VALVEHeader", uhp59whgk_4xvh5);

        public static string VALVEMANHeader => ResourceManager.GetString("VALVEMANHeader", uhp59whgk_4xvh5);

        public static string VALVEPORTSIZEHeader => ResourceManager.GetString("VALVEPORTSIZEHeader", uhp59whgk_4xvh5);

        public static string VALVESERIESHeader => ResourceManager.GetString("VALVESERIESHeader", uhp59whgk_4xvh5);

        public static string VALVESIZEUNITNAMEHeader => ResourceManager.GetString("VALVESIZEUNITNAMEHeader", uhp59whgk_4xvh5);

        public static string VALVETYPEHeader => ResourceManager.GetString("VALVETYPEHeader", uhp59whgk_4xvh5);

        public static string ValidationASPDesignNodalCommand_NoOutletPressure => ResourceManager.GetString("ValidationASPDesignNodalCommand_NoOutletPressure", uhp59whgk_4xvh5);

        public static string ValidationASPDesignPredictionCommand_NoDesignProductionRate => ResourceManager.GetString("ValidationASPDesignPredictionCommand_NoDesignProductionRate", uhp59whgk_4xvh5);

        public static string ValidationHeading => ResourceManager.GetString("ValidationHeading", uhp59whgk_4xvh5);

        public static string Validation_AtLeast_OnePropertyNeeded => ResourceManager.GetString("Validation_AtLeast_OnePropertyNeeded", uhp59whgk_4xvh5);

        public static string Validation_BC_AllowOverride_GLR => ResourceManager.GetString("Validation_BC_AllowOverride_GLR", uhp59whgk_4xvh5);

        public static string Validation_BC_AllowOverride_LGR => ResourceManager.GetString("Validation_BC_AllowOverride_LGR", uhp59whgk_4xvh5);

        public static string Validation_BC_AllowOverride_WGR => ResourceManager.GetString("Validation_BC_AllowOverride_WGR", uhp59whgk_4xvh5);

        public static string Validation_Empty => ResourceManager.GetString("Validation_Empty", uhp59whgk_4xvh5);

        public static string Validation_FollowingAttributesNotEnabled => ResourceManager.GetString("Validation_FollowingAttributesNotEnabled", uhp59whgk_4xvh5);

        public static string Validation_GLResponseOperationSensitivityCount => ResourceManager.GetString("Validation_GLResponseOperationSensitivityCount", uhp59whgk_4xvh5);

        public static string Validation_GreaterThan => ResourceManager.GetString("Validation_GreaterThan", uhp59whgk_4xvh5);

        public static string Validation_GreaterThanOrEqualTo => ResourceManager.GetString("Validation_GreaterThanOrEqualTo", uhp59whgk_4xvh5);

        public static string Validation_HasToBeInteger => ResourceManager.GetString("Validation_HasToBeInteger", uhp59whgk_4xvh5);

        public static string Validation_HeatExchanger => ResourceManager.GetString("Validation_HeatExchanger", uhp59whgk_4xvh5);

        public static string Validation_HorizontalFlowCorrelation => ResourceManager.GetString("Validation_HorizontalFlowCorrelation", uhp59whgk_4xvh5);

        public static string Validation_Inactive_Advanced_Well_No_Supported => ResourceManager.GetString("Validation_Inactive_Advanced_Well_No_Supported", uhp59whgk_4xvh5);

        public static string Validation_Injector => ResourceManager.GetString("Validation_Injector", uhp59whgk_4xvh5);

        public static string Validation_InvalidNumberOfParallelPumps => ResourceManager.GetString("Validation_InvalidNumberOfParallelPumps", uhp59whgk_4xvh5);

        public static string Validation_InvalidPerforationDepth => ResourceManager.GetString("Validation_InvalidPerforationDepth", uhp59whgk_4xvh5);

        public static string Validation_InvalidPumpDepth_NoTubing => ResourceManager.GetString("Validation_InvalidPumpDepth_NoTubing", uhp59whgk_4xvh5);

        public static string Validation_InvalidPumpDepth_TubingAndAnnulusFlow => ResourceManager.GetString("Validation_InvalidPumpDepth_TubingAndAnnulusFlow", uhp59whgk_4xvh5);

        public static string Validation_InvalidUnitsInParallel => ResourceManager.GetString("Validation_InvalidUnitsInParallel", uhp59whgk_4xvh5);

        public static string Validation_InvalidWellXLocation => ResourceManager.GetString("Validation_InvalidWellXLocation", uhp59whgk_4xvh5);

        public static string Validation_InvalidWellYLocation => ResourceManager.GetString("Validation_InvalidWellYLocation", uhp59whgk_4xvh5);

        public static string Validation_InvalidWellZLocation => ResourceManager.GetString("Validation_InvalidWellZLocation", uhp59whgk_4xvh5);

        public static string Validation_InvalidWell_Length => ResourceManager.GetString("Validation_InvalidWell_Length", uhp59whgk_4xvh5);

        public static string Validation_Junction => ResourceManager.GetString("Validation_Junction", uhp59whgk_4xvh5);

        public static string Validation_LessThan => ResourceManager.GetString("Validation_LessThan", uhp59whgk_4xvh5);

        public static string Validation_LessThanOrEqualTo => ResourceManager.GetString("Validation_LessThanOrEqualTo", uhp59whgk_4xvh5);

        public static string Validation_LocalConstraintAlhanati => ResourceManager.GetString("Validation_LocalConstraintAlhanati", uhp59whgk_4xvh5);

        public static string Validation_LocalConstraintItems => ResourceManager.GetString("Validation_LocalConstraintItems", uhp59whgk_4xvh5);

        public static string Validation_MCL => ResourceManager.GetString("Validation_MCL", uhp59whgk_4xvh5);

        public static string Validation_MFLFluid => ResourceManager.GetString("Validation_MFLFluid", uhp59whgk_4xvh5);

        public static string Validation_MaxComputationSegmentLength => ResourceManager.GetString("Validation_MaxComputationSegmentLength", uhp59whgk_4xvh5);

        public static string Validation_MaxPermutationReached => ResourceManager.GetString("Validation_MaxPermutationReached", uhp59whgk_4xvh5);

        public static string Validation_MaxReportIntervalLength => ResourceManager.GetString("Validation_MaxReportIntervalLength", uhp59whgk_4xvh5);

        public static string Validation_Max_Inversion_Watercut => ResourceManager.GetString("Validation_Max_Inversion_Watercut", uhp59whgk_4xvh5);

        public static string Validation_Maximum_Tubing_Sections_PerforationAnalysis => ResourceManager.GetString("Validation_Maximum_Tubing_Sections_PerforationAnalysis", uhp59whgk_4xvh5);

        public static string Validation_MinShouldLessThanMax => ResourceManager.GetString("Validation_MinShouldLessThanMax", uhp59whgk_4xvh5);

        public static string Validation_Min_Max_Injection_Rate => ResourceManager.GetString("Validation_Min_Max_Injection_Rate", uhp59whgk_4xvh5);

        public static string Validation_Minimum_Three_Oil_Viscosity => ResourceManager.GetString("Validation_Minimum_Three_Oil_Viscosity", uhp59whgk_4xvh5);

        public static string Validation_Minimum_two_OilFVF => ResourceManager.GetString("Validation_Minimum_two_OilFVF", uhp59whgk_4xvh5);

        public static string Validation_ModelCalibrationFlowPathInvalid => ResourceManager.GetString("Validation_ModelCalibrationFlowPathInvalid", uhp59whgk_4xvh5);

        public static string Validation_ModelFileMissing => ResourceManager.GetString("Validation_ModelFileMissing", uhp59whgk_4xvh5);

        public static string Validation_MultiphaseBooster => ResourceManager.GetString("Validation_MultiphaseBooster", uhp59whgk_4xvh5);

        public static string Validation_MultiplePumpsAtSameDepth => ResourceManager.GetString("Validation_MultiplePumpsAtSameDepth", uhp59whgk_4xvh5);

        public static string Validation_MultiplierAdder => ResourceManager.GetString("Validation_MultiplierAdder", uhp59whgk_4xvh5);

        public static string Validation_MustBeSpecified => ResourceManager.GetString("Validation_MustBeSpecified", uhp59whgk_4xvh5);

        public static string Validation_NAOperation => ResourceManager.GetString("Validation_NAOperation", uhp59whgk_4xvh5);

        public static string Validation_NAP_Not_Fully_In_Flowpath => ResourceManager.GetString("Validation_NAP_Not_Fully_In_Flowpath", uhp59whgk_4xvh5);

        public static string Validation_NAP_Not_In_Flowpath => ResourceManager.GetString("Validation_NAP_Not_In_Flowpath", uhp59whgk_4xvh5);

        public static string Validation_NA_BC_AnonymousBoundaryNode => ResourceManager.GetString("Validation_NA_BC_AnonymousBoundaryNode", uhp59whgk_4xvh5);

        public static string Validation_NA_InflowSensitivity => ResourceManager.GetString("Validation_NA_InflowSensitivity", uhp59whgk_4xvh5);

        public static string Validation_NA_NoNodalPointInBranch => ResourceManager.GetString("Validation_NA_NoNodalPointInBranch", uhp59whgk_4xvh5);

        public static string Validation_NA_NodalPointInTubing => ResourceManager.GetString("Validation_NA_NodalPointInTubing", uhp59whgk_4xvh5);

        public static string Validation_NA_OutflowSensitivity => ResourceManager.GetString("Validation_NA_OutflowSensitivity", uhp59whgk_4xvh5);

        public static string Validation_Name => ResourceManager.GetString("Validation_Name", uhp59whgk_4xvh5);

        public static string Validation_NameCannotContainSpecialcharacter => ResourceManager.GetString("Validation_NameCannotContainSpecialcharacter", uhp59whgk_4xvh5);

        public static string Validation_NameCannotContainSpecialcharacter_LessStrict => ResourceManager.GetString("Validation_NameCannotContainSpecialcharacter_LessStrict", uhp59whgk_4xvh5);

        public static string Validation_NameNotUnique => ResourceManager.GetString("Validation_NameNotUnique", uhp59whgk_4xvh5);

        public static string Validation_NetworkSimulation => ResourceManager.GetString("Validation_NetworkSimulation", uhp59whgk_4xvh5);

        public static string Validation_NoAssociatedFluid => ResourceManager.GetString("Validation_NoAssociatedFluid", uhp59whgk_4xvh5);

        public static string Validation_NoValidLicense => ResourceManager.GetString("Validation_NoValidLicense", uhp59whgk_4xvh5);

        public static string Validation_NodalAnalysisNotSupportFixedBoth => ResourceManager.GetString("Validation_NodalAnalysisNotSupportFixedBoth", uhp59whgk_4xvh5);

        public static string Validation_NodalAnalysisNotSupportFixedInjectionRate => ResourceManager.GetString("Validation_NodalAnalysisNotSupportFixedInjectionRate", uhp59whgk_4xvh5);

        public static string Validation_NoneGasliftDualConstraint => ResourceManager.GetString("Validation_NoneGasliftDualConstraint", uhp59whgk_4xvh5);

        public static string Validation_OpenPortsMustBeConnected => ResourceManager.GetString("Validation_OpenPortsMustBeConnected", uhp59whgk_4xvh5);

        public static string Validation_PT_CalculatedVar_Delp => ResourceManager.GetString("Validation_PT_CalculatedVar_Delp", uhp59whgk_4xvh5);

        public static string Validation_PT_CalculatedVar_OutletP => ResourceManager.GetString("Validation_PT_CalculatedVar_OutletP", uhp59whgk_4xvh5);

        public static string Validation_PT_CalculatedVar_Qg => ResourceManager.GetString("Validation_PT_CalculatedVar_Qg", uhp59whgk_4xvh5);

        public static string Validation_PT_CalculatedVar_Ql => ResourceManager.GetString("Validation_PT_CalculatedVar_Ql", uhp59whgk_4xvh5);

        public static string Validation_PT_CalculatedVar_Qm => ResourceManager.GetString("Validation_PT_CalculatedVar_Qm", uhp59whgk_4xvh5);

        public static string Validation_PT_SepFcrGasrHold_Designed => ResourceManager.GetString("Validation_PT_SepFcrGasrHold_Designed", uhp59whgk_4xvh5);

        public static string Validation_PT_SepGasProdRate_Designed => ResourceManager.GetString("Validation_PT_SepGasProdRate_Designed", uhp59whgk_4xvh5);

        public static string Validation_PT_SepLiqProdRate_Designed => ResourceManager.GetString("Validation_PT_SepLiqProdRate_Designed", uhp59whgk_4xvh5);

        public static string Validation_Path_NodeProperty_BoundaryConditions => ResourceManager.GetString("Validation_Path_NodeProperty_BoundaryConditions", uhp59whgk_4xvh5);

        public static string Validation_Path_NodeProperty_ConnectedStream => ResourceManager.GetString("Validation_Path_NodeProperty_ConnectedStream", uhp59whgk_4xvh5);

        public static string Validation_Path_NodeProperty_Constraints => ResourceManager.GetString("Validation_Path_NodeProperty_Constraints", uhp59whgk_4xvh5);

        public static string Validation_Path_NodeProperty_NameProperty => ResourceManager.GetString("Validation_Path_NodeProperty_NameProperty", uhp59whgk_4xvh5);

        public static string Validation_PressureSpecifiedNotUsed => ResourceManager.GetString("Validation_PressureSpecifiedNotUsed", uhp59whgk_4xvh5);

        public static string Validation_PropertyListSeparator => ResourceManager.GetString("Validation_PropertyListSeparator", uhp59whgk_4xvh5);

        public static string Validation_PumpConfigCatalogData_MaxStages => ResourceManager.GetString("Validation_PumpConfigCatalogData_MaxStages", uhp59whgk_4xvh5);

        public static string Validation_PumpEquipment_DedisPressureSpecProperty => ResourceManager.GetString("Validation_PumpEquipment_DedisPressureSpecProperty", uhp59whgk_4xvh5);

        public static string Validation_Pump_BaseStages => ResourceManager.GetString("Validation_Pump_BaseStages", uhp59whgk_4xvh5);

        public static string Validation_Pump_DefaultDesignEfficiency => ResourceManager.GetString("Validation_Pump_DefaultDesignEfficiency", uhp59whgk_4xvh5);

        public static string Validation_Pump_DefaultSpeed => ResourceManager.GetString("Validation_Pump_DefaultSpeed", uhp59whgk_4xvh5);

        public static string Validation_Pump_FlowRate => ResourceManager.GetString("Validation_Pump_FlowRate", uhp59whgk_4xvh5);

        public static string Validation_Pump_HeadFactor => ResourceManager.GetString("Validation_Pump_HeadFactor", uhp59whgk_4xvh5);

        public static string Validation_Pump_MaxHead => ResourceManager.GetString("Validation_Pump_MaxHead", uhp59whgk_4xvh5);

        public static string Validation_Pump_MaxRate => ResourceManager.GetString("Validation_Pump_MaxRate", uhp59whgk_4xvh5);

        public static string Validation_Pump_MinStages => ResourceManager.GetString("Validation_Pump_MinStages", uhp59whgk_4xvh5);

        public static string Validation_Pump_NumberStages => ResourceManager.GetString("Validation_Pump_NumberStages", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_Cement_Density => ResourceManager.GetString("Validation_Tubulars_Cement_Density", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_Cement_Top => ResourceManager.GetString("Validation_Tubulars_Cement_Top", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_ConcentricTwoTubingWithSameMD => ResourceManager.GetString("Validation_Tubulars_ConcentricTwoTubingWithSameMD", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_Density => ResourceManager.GetString("Validation_Tubulars_Density", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_Grade => ResourceManager.GetString("Validation_Tubulars_Grade", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_ID => ResourceManager.GetString("Validation_Tubulars_ID", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_LongStringShorterThanShortString => ResourceManager.GetString("Validation_Tubulars_LongStringShorterThanShortString", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_MustHaveHigherMeasuredDepth => ResourceManager.GetString("Validation_Tubulars_MustHaveHigherMeasuredDepth", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_NoGapInTubingString => ResourceManager.GetString("Validation_Tubulars_NoGapInTubingString", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_OutermostCannotBeLiner => ResourceManager.GetString("Validation_Tubulars_OutermostCannotBeLiner", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_Outside_Diameter => ResourceManager.GetString("Validation_Tubulars_Outside_Diameter", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_Roughness => ResourceManager.GetString("Validation_Tubulars_Roughness", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_ShouldBeLongerThan => ResourceManager.GetString("Validation_Tubulars_ShouldBeLongerThan", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_ShouldGoDeeperThan => ResourceManager.GetString("Validation_Tubulars_ShouldGoDeeperThan", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_TailTubingLongerThanCasing => ResourceManager.GetString("Validation_Tubulars_TailTubingLongerThanCasing", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_TailTubingMustBeBelowTubing => ResourceManager.GetString("Validation_Tubulars_TailTubingMustBeBelowTubing", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_ToMD => ResourceManager.GetString("Validation_Tubulars_ToMD", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_TooSmallToFitInnerTubing => ResourceManager.GetString("Validation_Tubulars_TooSmallToFitInnerTubing", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_TooWideToFitInside => ResourceManager.GetString("Validation_Tubulars_TooWideToFitInside", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_TopMD => ResourceManager.GetString("Validation_Tubulars_TopMD", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_TubingLongerThanCasing => ResourceManager.GetString("Validation_Tubulars_TubingLongerThanCasing", uhp59whgk_4xvh5);

        public static string Validation_Tubulars_WallThickness => ResourceManager.GetString("Validation_Tubulars_WallThickness", uhp59whgk_4xvh5);

        public static string Validation_TwoPhaseSeparator => ResourceManager.GetString("Validation_TwoPhaseSeparator", uhp59whgk_4xvh5);

        public static string Validation_UnSupportedGasOilRatioType => ResourceManager.GetString("Validation_UnSupportedGasOilRatioType", uhp59whgk_4xvh5);

        public static string Validation_UnSupportedGasWaterRatioType => ResourceManager.GetString("Validation_UnSupportedGasWaterRatioType", uhp59whgk_4xvh5);

        public static string Validation_UnsupportedValueForUndersaturatedOilViscosityCorrelation => ResourceManager.GetString("Validation_UnsupportedValueForUndersaturatedOilViscosityCorrelation", uhp59whgk_4xvh5);

        public static string Validation_UserEquipment => ResourceManager.GetString("Validation_UserEquipment", uhp59whgk_4xvh5);

        public static string Validation_VFPTablesOperation => ResourceManager.GetString("Validation_VFPTablesOperation", uhp59whgk_4xvh5);

        public static string Validation_ValidMustBeGreaterEqualZero => ResourceManager.GetString("Validation_ValidMustBeGreaterEqualZero", uhp59whgk_4xvh5);

        public static string Validation_ValidRangeFromXtoY => ResourceManager.GetString("Validation_ValidRangeFromXtoY", uhp59whgk_4xvh5);

        public static string Validation_ValueBetweenRange => ResourceManager.GetString("Validation_ValueBetweenRange", uhp59whgk_4xvh5);

        public static string Validation_VerticalFlowCorrelation => ResourceManager.GetString("Validation_VerticalFlowCorrelation", uhp59whgk_4xvh5);

        public static string Validation_Warning => ResourceManager.GetString("Validation_Warning", uhp59whgk_4xvh5);

        public static string Validation_Well => ResourceManager.GetString("Validation_Well", uhp59whgk_4xvh5);

        public static string Values => ResourceManager.GetString("Values", uhp59whgk_4xvh5);

        public static string Valve_RatedGasFlowRate => ResourceManager.GetString("Valve_RatedGasFlowRate", uhp59whgk_4xvh5);

        public static string Valve_RatedGasFlowRateTooltip => ResourceManager.GetString("Valve_RatedGasFlowRateTooltip", uhp59whgk_4xvh5);

        public static string Water => ResourceManager.GetString("Water", uhp59whgk_4xvh5);

        public static string WaterFractionAbbreviation => ResourceManager.GetString("WaterFractionAbbreviation", uhp59whgk_4xvh5);

        public static string WaterRateLabel => ResourceManager.GetString("WaterRateLabel", uhp59whgk_4xvh5);

        public static string Watercut_Name => ResourceManager.GetString("Watercut_Name", uhp59whgk_4xvh5);

        public static string WellOptimizer_Choke => ResourceManager.GetString("WellOptimizer_Choke", uhp59whgk_4xvh5);

        public static string WellOptimizer_ESP => ResourceManager.GetString("WellOptimizer_ESP", uhp59whgk_4xvh5);

        public static string WellOptimizer_Gaslift => ResourceManager.GetString("WellOptimizer_Gaslift", uhp59whgk_4xvh5);

        public static string WellOptimizer_PCP => ResourceManager.GetString("WellOptimizer_PCP", uhp59whgk_4xvh5);

        public static string WriteFailed => ResourceManager.GetString("WriteFailed", uhp59whgk_4xvh5);

        public static string WritingFluidFilesFailed => ResourceManager.GetString("WritingFluidFilesFailed", uhp59whgk_4xvh5);

        public static string out_IPR_AtProductivityIndexMaxDescription => ResourceManager.GetString("out_IPR_AtProductivityIndexMaxDescription", uhp59whgk_4xvh5);

        public static string out_IPR_AtProductivityIndexMaxName => ResourceManager.GetString("out_IPR_AtProductivityIndexMaxName", uhp59whgk_4xvh5);

        public static string out_IPR_AtProductivityIndexMax_PressureDescription => ResourceManager.GetString("out_IPR_AtProductivityIndexMax_PressureDescription", uhp59whgk_4xvh5);

        public static string out_IPR_AtProductivityIndexMax_PressureName => ResourceManager.GetString("out_IPR_AtProductivityIndexMax_PressureName", uhp59whgk_4xvh5);

        public static string out_IPR_AtProductivityIndexMax_RateName => ResourceManager.GetString("out_IPR_AtProductivityIndexMax_RateName", uhp59whgk_4xvh5);

        public static string out_Node_VLPDescription => ResourceManager.GetString("out_Node_VLPDescription", uhp59whgk_4xvh5);

        public static string out_Node_VLPName => ResourceManager.GetString("out_Node_VLPName", uhp59whgk_4xvh5);

        public static string out_Perf_FlowRateDescription => ResourceManager.GetString("out_Perf_FlowRateDescription", uhp59whgk_4xvh5);

        public static string out_Perf_FlowRateName => ResourceManager.GetString("out_Perf_FlowRateName", uhp59whgk_4xvh5);

        public static string out_Perf_PressureDownstreamOfPerforationDescription => ResourceManager.GetString("out_Perf_PressureDownstreamOfPerforationDescription", uhp59whgk_4xvh5);

        public static string out_Perf_PressureDownstreamOfPerforationName => ResourceManager.GetString("out_Perf_PressureDownstreamOfPerforationName", uhp59whgk_4xvh5);

        public static string out_Perf_PressureDropDescription => ResourceManager.GetString("out_Perf_PressureDropDescription", uhp59whgk_4xvh5);

        public static string out_Perf_PressureDropName => ResourceManager.GetString("out_Perf_PressureDropName", uhp59whgk_4xvh5);

        public static string out_Perf_PressureUpstreamOfPerforationDescription => ResourceManager.GetString("out_Perf_PressureUpstreamOfPerforationDescription", uhp59whgk_4xvh5);

        public static string out_Perf_PressureUpstreamOfPerforationName => ResourceManager.GetString("out_Perf_PressureUpstreamOfPerforationName", uhp59whgk_4xvh5);

        public static string out_Physics_ReynoldsNumber_BorePerfDescription => ResourceManager.GetString("out_Physics_ReynoldsNumber_BorePerfDescription", uhp59whgk_4xvh5);

        public static string out_Physics_ReynoldsNumber_BorePerfName => ResourceManager.GetString("out_Physics_ReynoldsNumber_BorePerfName", uhp59whgk_4xvh5);

        public static string AppInput_GaslifterCoverageComplete => ResourceManager.GetString("AppInput_GaslifterCoverageComplete", uhp59whgk_4xvh5);
        public static string BypassValve => ResourceManager.GetString("BypassValve", uhp59whgk_4xvh5);
        public static string CementTop => ResourceManager.GetString("CementTop", uhp59whgk_4xvh5);
        public static string ConnectionPointToWellhead => ResourceManager.GetString("ConnectionPointToWellhead", uhp59whgk_4xvh5);
        public static string Description => ResourceManager.GetString("Description", uhp59whgk_4xvh5);
        public static string ElevationDifferenceBetweenCsgExtremitiesAndPerfoInterval => ResourceManager.GetString("ElevationDifferenceBetweenCsgExtremitiesAndPerfoInterval", uhp59whgk_4xvh5);
        public static string ElevationDifferenceBetweenCsgExtremitiesAndWellheadConnection => ResourceManager.GetString("ElevationDifferenceBetweenCsgExtremitiesAndWellheadConnection", uhp59whgk_4xvh5);
        public static string EnableTOCRequiredValidation => ResourceManager.GetString("EnableTOCRequiredValidation", uhp59whgk_4xvh5);
        public static string Engine_Completed => ResourceManager.GetString("Engine_Completed", uhp59whgk_4xvh5);
        public static string Expected_DNS_GasliftDesignOperation => ResourceManager.GetString("Expected_DNS_GasliftDesignOperation", uhp59whgk_4xvh5);
        public static string Fluid_Density => ResourceManager.GetString("Fluid_Density", uhp59whgk_4xvh5);
        public static string Fluidlink_ReservoirArea => ResourceManager.GetString("Fluidlink_ReservoirArea", uhp59whgk_4xvh5);
        public static string Generate_PTProfile_Results => ResourceManager.GetString("Generate_PTProfile_Results", uhp59whgk_4xvh5);
        public static string GetGasLiftResults_RunOperationAsync_Async_task_not_completed => ResourceManager.GetString("GetGasLiftResults_RunOperationAsync_Async_task_not_completed", uhp59whgk_4xvh5);
        public static string Handling_cancelled_task => ResourceManager.GetString("Handling_cancelled_task", uhp59whgk_4xvh5);
        public static string Handling_completed_task => ResourceManager.GetString("Handling_completed_task", uhp59whgk_4xvh5);
        public static string Handling_faulted_task => ResourceManager.GetString("Handling_faulted_task", uhp59whgk_4xvh5);
        public static string HorizontalPermeabilityXDirection => ResourceManager.GetString("HorizontalPermeabilityXDirection", uhp59whgk_4xvh5);
        public static string HorizontalPermeabilityYDirection => ResourceManager.GetString("HorizontalPermeabilityYDirection", uhp59whgk_4xvh5);
        public static string HydraulicFracHalf => ResourceManager.GetString("HydraulicFracHalf", uhp59whgk_4xvh5);
        public static string HydraulicFracWidth => ResourceManager.GetString("HydraulicFracWidth", uhp59whgk_4xvh5);
        public static string InitialFlowModel => ResourceManager.GetString("InitialFlowModel", uhp59whgk_4xvh5);
        public static string LastDeviatedMeasurementYear => ResourceManager.GetString("LastDeviatedMeasurementYear", uhp59whgk_4xvh5);
        public static string MessageCenterCategory_DownholeEngine => ResourceManager.GetString("MessageCenterCategory_DownholeEngine", uhp59whgk_4xvh5);
        public static string MessageCenterCategory_GasliftDesign => ResourceManager.GetString("MessageCenterCategory_GasliftDesign", uhp59whgk_4xvh5);
        public static string ModelRadius => ResourceManager.GetString("ModelRadius", uhp59whgk_4xvh5);
        public static string Must_be_GasliftDesignOperation => ResourceManager.GetString("Must_be_GasliftDesignOperation", uhp59whgk_4xvh5);
        public static string NA_Error => ResourceManager.GetString("NA_Error", uhp59whgk_4xvh5);
        public static string No_results => ResourceManager.GetString("No_results", uhp59whgk_4xvh5);
        public static string NumWingCrack => ResourceManager.GetString("NumWingCrack", uhp59whgk_4xvh5);
        public static string Phantom_CVEnabled => ResourceManager.GetString("Phantom_CVEnabled", uhp59whgk_4xvh5);
        public static string Phantom_DesignMethod => ResourceManager.GetString("Phantom_DesignMethod", uhp59whgk_4xvh5);
        public static string Phantom_GLDesignDepth => ResourceManager.GetString("Phantom_GLDesignDepth", uhp59whgk_4xvh5);
        public static string Phantom_IpoTreatAsClosingPressure => ResourceManager.GetString("Phantom_IpoTreatAsClosingPressure", uhp59whgk_4xvh5);
        public static string Phantom_KickoffPressure => ResourceManager.GetString("Phantom_KickoffPressure", uhp59whgk_4xvh5);
        public static string Phantom_PrioritizeHighestOptimalDesignRate => ResourceManager.GetString("Phantom_PrioritizeHighestOptimalDesignRate", uhp59whgk_4xvh5);
        public static string Phantom_ValveType => ResourceManager.GetString("Phantom_ValveType", uhp59whgk_4xvh5);
        public static string Phantom_VpcActiveDnsWithValvesUnsupported => ResourceManager.GetString("Phantom_VpcActiveDnsWithValvesUnsupported", uhp59whgk_4xvh5);
        public static string ProductivityIndex => ResourceManager.GetString("ProductivityIndex", uhp59whgk_4xvh5);
        public static string RadiusOfExternalBoundary => ResourceManager.GetString("RadiusOfExternalBoundary", uhp59whgk_4xvh5);
        public static string Running_the_engine => ResourceManager.GetString("Running_the_engine", uhp59whgk_4xvh5);
        public static string Starting_Task => ResourceManager.GetString("Starting_Task", uhp59whgk_4xvh5);
        public static string StimulatedReservoirVolume => ResourceManager.GetString("StimulatedReservoirVolume", uhp59whgk_4xvh5);
        public static string Task_completed => ResourceManager.GetString("Task_completed", uhp59whgk_4xvh5);
        public static string Task_failed => ResourceManager.GetString("Task_failed", uhp59whgk_4xvh5);
        public static string Validation_BoundaryCondition => ResourceManager.GetString("Validation_BoundaryCondition", uhp59whgk_4xvh5);
        public static string Validation_DesignProductionRate => ResourceManager.GetString("Validation_DesignProductionRate", uhp59whgk_4xvh5);
        public static string Validation_ESPD_Producer => ResourceManager.GetString("Validation_ESPD_Producer", uhp59whgk_4xvh5);
        public static string Validation_PerforationInterval => ResourceManager.GetString("Validation_PerforationInterval", uhp59whgk_4xvh5);
        public static string Validation_Pump => ResourceManager.GetString("Validation_Pump", uhp59whgk_4xvh5);
        public static string Validation_PumpDepth => ResourceManager.GetString("Validation_PumpDepth", uhp59whgk_4xvh5);
        public static string Wellbore => ResourceManager.GetString("Wellbore", uhp59whgk_4xvh5);
    }
}
