namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the callers read that the generated parts of this class lack; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string AssociateFluidID => ResourceManager.GetString("AssociateFluidID", resourceCulture);

        public static string BackSlash => ResourceManager.GetString("BackSlash", resourceCulture);

        public static string BottomMD => ResourceManager.GetString("BottomMD", resourceCulture);

        public static string CableCatalogData => ResourceManager.GetString("CableCatalogData", resourceCulture);

        public static string CableCrossSectionalArea => ResourceManager.GetString("CableCrossSectionalArea", resourceCulture);

        public static string CableLength => ResourceManager.GetString("CableLength", resourceCulture);

        public static string CableSize => ResourceManager.GetString("CableSize", resourceCulture);

        public static string Calibration => ResourceManager.GetString("Calibration", resourceCulture);

        public static string CalibrationGasViscosityLabel => ResourceManager.GetString("CalibrationGasViscosityLabel", resourceCulture);

        public static string CalibrationGasZFactorLabel => ResourceManager.GetString("CalibrationGasZFactorLabel", resourceCulture);

        public static string CalibrationGorLabel => ResourceManager.GetString("CalibrationGorLabel", resourceCulture);

        public static string CalibrationOilFvfAboveLabel => ResourceManager.GetString("CalibrationOilFvfAboveLabel", resourceCulture);

        public static string CalibrationOilFvfAtOrBelowLabel => ResourceManager.GetString("CalibrationOilFvfAtOrBelowLabel", resourceCulture);

        public static string CalibrationOilViscosityAboveLabel => ResourceManager.GetString("CalibrationOilViscosityAboveLabel", resourceCulture);

        public static string CalibrationOilViscosityAtOrBelowLabel => ResourceManager.GetString("CalibrationOilViscosityAtOrBelowLabel", resourceCulture);

        public static string CalibrationOilViscosityLabel => ResourceManager.GetString("CalibrationOilViscosityLabel", resourceCulture);

        public static string CalibrationTypeDescription_OFVF => ResourceManager.GetString("CalibrationTypeDescription_OFVF", resourceCulture);

        public static string Casing => ResourceManager.GetString("Casing", resourceCulture);

        public static string CheckValveSettingText => ResourceManager.GetString("CheckValveSettingText", resourceCulture);

        public static string CondensateRate => ResourceManager.GetString("CondensateRate", resourceCulture);

        public static string CoreM_ModelData_Exception_FlushDatabase => ResourceManager.GetString("CoreM_ModelData_Exception_FlushDatabase", resourceCulture);

        public static string CoreM_N_msp0pi9nbxf2_CannotDeleteCurveFile => ResourceManager.GetString("CoreM_N_msp0pi9nbxf2_CannotDeleteCurveFile", resourceCulture);

        public static string CoreM_PublishToPipesimDirectoryStatus => ResourceManager.GetString("CoreM_PublishToPipesimDirectoryStatus", resourceCulture);

        public static string CoreM_SaveToDestinationStatus => ResourceManager.GetString("CoreM_SaveToDestinationStatus", resourceCulture);

        public static string Date_Label => ResourceManager.GetString("Date_Label", resourceCulture);

        public static string DeleteBothLongAndShortStringsPrompt => ResourceManager.GetString("DeleteBothLongAndShortStringsPrompt", resourceCulture);

        public static string DeleteBothOuterAndInnerStringsPrompt => ResourceManager.GetString("DeleteBothOuterAndInnerStringsPrompt", resourceCulture);

        public static string DeleteItemName => ResourceManager.GetString("DeleteItemName", resourceCulture);

        public static string Department_Label => ResourceManager.GetString("Department_Label", resourceCulture);

        public static string DesignEngineer_Label => ResourceManager.GetString("DesignEngineer_Label", resourceCulture);

        public static string DesignMethodType_IpoPtMinMax => ResourceManager.GetString("DesignMethodType_IpoPtMinMax", resourceCulture);

        public static string DesignMethodType_IpoSurfaceClose => ResourceManager.GetString("DesignMethodType_IpoSurfaceClose", resourceCulture);

        public static string DeviationSurvey_MD => ResourceManager.GetString("DeviationSurvey_MD", resourceCulture);

        public static string DogLeg => ResourceManager.GetString("DogLeg", resourceCulture);

        public static string ESPMotorCatalogData => ResourceManager.GetString("ESPMotorCatalogData", resourceCulture);

        public static string FlowControlValve_NumberOfPorts => ResourceManager.GetString("FlowControlValve_NumberOfPorts", resourceCulture);

        public static string FlowControlValve_PortDiameter => ResourceManager.GetString("FlowControlValve_PortDiameter", resourceCulture);

        public static string FlowControlValve_ValvePosition => ResourceManager.GetString("FlowControlValve_ValvePosition", resourceCulture);

        public static string FlowDirection => ResourceManager.GetString("FlowDirection", resourceCulture);

        public static string FlowDirectionType => ResourceManager.GetString("FlowDirectionType", resourceCulture);

        public static string FlowDirectionType_OptionText => ResourceManager.GetString("FlowDirectionType_OptionText", resourceCulture);

        public static string GasFlowRate => ResourceManager.GetString("GasFlowRate", resourceCulture);

        public static string InitializationException_WorkspaceNull => ResourceManager.GetString("InitializationException_WorkspaceNull", resourceCulture);

        public static string InnerDiameter => ResourceManager.GetString("InnerDiameter", resourceCulture);

        public static string IsDummy => ResourceManager.GetString("IsDummy", resourceCulture);

        public static string Key => ResourceManager.GetString("Key", resourceCulture);

        public static string Last_Node_In_Flow_Path_Should_Be_Either_Source_Or_Tubing => ResourceManager.GetString("Last_Node_In_Flow_Path_Should_Be_Either_Source_Or_Tubing", resourceCulture);

        public static string LiquidLevelTop_Label => ResourceManager.GetString("LiquidLevelTop_Label", resourceCulture);

        public static string Loading_SystemPerformanceResults => ResourceManager.GetString("Loading_SystemPerformanceResults", resourceCulture);

        public static string LocatingDpValve_Label => ResourceManager.GetString("LocatingDpValve_Label", resourceCulture);

        public static string LogOutOfDelfi => ResourceManager.GetString("LogOutOfDelfi", resourceCulture);

        public static string Login => ResourceManager.GetString("Login", resourceCulture);

        public static string LoginToDelfi => ResourceManager.GetString("LoginToDelfi", resourceCulture);

        public static string Logout => ResourceManager.GetString("Logout", resourceCulture);

        public static string LongTubingHeadFluidTemperature => ResourceManager.GetString("LongTubingHeadFluidTemperature", resourceCulture);

        public static string Manufacturer_Label => ResourceManager.GetString("Manufacturer_Label", resourceCulture);

        public static string MeasurementPointDepth_DisplayProp => ResourceManager.GetString("MeasurementPointDepth_DisplayProp", resourceCulture);

        public static string MotorFullLoadAmps => ResourceManager.GetString("MotorFullLoadAmps", resourceCulture);

        public static string MultiCasePerWell => ResourceManager.GetString("MultiCasePerWell", resourceCulture);

        public static string NAME => ResourceManager.GetString("NAME", resourceCulture);

        public static string NotSupportedFileType => ResourceManager.GetString("NotSupportedFileType", resourceCulture);

        public static string OuterDiameter => ResourceManager.GetString("OuterDiameter", resourceCulture);

        public static string OutletEquipmentOptionText => ResourceManager.GetString("OutletEquipmentOptionText", resourceCulture);

        public static string ProfileCreator_CreatePerf_Error => ResourceManager.GetString("ProfileCreator_CreatePerf_Error", resourceCulture);

        public static string ProfileCreator_TranslateNodeTypeForBranchCreator_Junction => ResourceManager.GetString("ProfileCreator_TranslateNodeTypeForBranchCreator_Junction", resourceCulture);

        public static string StringEmpty => ResourceManager.GetString("StringEmpty", resourceCulture);

        public static string SystemAnalysis => ResourceManager.GetString("SystemAnalysis", resourceCulture);

        public static string SystemPerformance => ResourceManager.GetString("SystemPerformance", resourceCulture);

        public static string SystemPerformance_Sensitivity_Inlet => ResourceManager.GetString("SystemPerformance_Sensitivity_Inlet", resourceCulture);

        public static string SystemPerformance_Sensitivity_Outlet => ResourceManager.GetString("SystemPerformance_Sensitivity_Outlet", resourceCulture);

        public static string SystemPerformance_Unconverge_Case_suffix => ResourceManager.GetString("SystemPerformance_Unconverge_Case_suffix", resourceCulture);

        public static string TVDAxisOffsetSE => ResourceManager.GetString("TVDAxisOffsetSE", resourceCulture);

        public static string TargetInjectionGasPressure => ResourceManager.GetString("TargetInjectionGasPressure", resourceCulture);

        public static string TargetInjectionGasRateLabel => ResourceManager.GetString("TargetInjectionGasRateLabel", resourceCulture);

        public static string TargetInjectionPressure_PropertyName => ResourceManager.GetString("TargetInjectionPressure_PropertyName", resourceCulture);

        public static string TargetInjectionPressure_ValidationName => ResourceManager.GetString("TargetInjectionPressure_ValidationName", resourceCulture);

        public static string TargetInjectionRate => ResourceManager.GetString("TargetInjectionRate", resourceCulture);

        public static string TargetInjectionRate_Target_ValidationName => ResourceManager.GetString("TargetInjectionRate_Target_ValidationName", resourceCulture);

        public static string TargetProductionRate_Label => ResourceManager.GetString("TargetProductionRate_Label", resourceCulture);

        public static string TaskDataComparison => ResourceManager.GetString("TaskDataComparison", resourceCulture);

        public static string TaskDataMatching => ResourceManager.GetString("TaskDataMatching", resourceCulture);

        public static string TaskWellCalibration => ResourceManager.GetString("TaskWellCalibration", resourceCulture);

        public static string TestRackTemp_Label => ResourceManager.GetString("TestRackTemp_Label", resourceCulture);

        public static string ThermalConductivity => ResourceManager.GetString("ThermalConductivity", resourceCulture);

        public static string TopMD => ResourceManager.GetString("TopMD", resourceCulture);

        public static string TrueVerticalDepth => ResourceManager.GetString("TrueVerticalDepth", resourceCulture);

        public static string TubingSectionsTypeClassificationOptionText => ResourceManager.GetString("TubingSectionsTypeClassificationOptionText", resourceCulture);

        public static string UnableToCreateStudySummary => ResourceManager.GetString("UnableToCreateStudySummary", resourceCulture);

        public static string UnitTypeConstant_Fahrenheit => ResourceManager.GetString("UnitTypeConstant_Fahrenheit", resourceCulture);

        public static string UnitTypeConstant_Fraction => ResourceManager.GetString("UnitTypeConstant_Fraction", resourceCulture);

        public static string UnitTypeConstant_Mscf_over_STB => ResourceManager.GetString("UnitTypeConstant_Mscf_over_STB", resourceCulture);

        public static string UnitTypeConstant_Percent => ResourceManager.GetString("UnitTypeConstant_Percent", resourceCulture);

        public static string UnitTypeConstant_RPM => ResourceManager.GetString("UnitTypeConstant_RPM", resourceCulture);

        public static string UnitTypeConstant_STBOverMscf => ResourceManager.GetString("UnitTypeConstant_STBOverMscf", resourceCulture);

        public static string UnitTypeConstant_psia => ResourceManager.GetString("UnitTypeConstant_psia", resourceCulture);

        public static string UpgradeNotPossibleMessage => ResourceManager.GetString("UpgradeNotPossibleMessage", resourceCulture);

        public static string WellCalibractionParameterProviderNotNamedItem => ResourceManager.GetString("WellCalibractionParameterProviderNotNamedItem", resourceCulture);

        public static string WellCalibrationParameterFactor_Horizontal_Friction_Factor => ResourceManager.GetString("WellCalibrationParameterFactor_Horizontal_Friction_Factor", resourceCulture);

        public static string WellCalibrationParameterFactor_Horizontal_Holdup_Factor => ResourceManager.GetString("WellCalibrationParameterFactor_Horizontal_Holdup_Factor", resourceCulture);

        public static string WellCalibrationParameterFactor_U_Value_Multiplier => ResourceManager.GetString("WellCalibrationParameterFactor_U_Value_Multiplier", resourceCulture);

        public static string WellCalibrationParameterFactor_Vertical_Friction_Factor => ResourceManager.GetString("WellCalibrationParameterFactor_Vertical_Friction_Factor", resourceCulture);

        public static string WellCalibrationParameterFactor_Vertical_Holdup_Factor => ResourceManager.GetString("WellCalibrationParameterFactor_Vertical_Holdup_Factor", resourceCulture);

        public static string WellCalibrationParameterResultOptimized => ResourceManager.GetString("WellCalibrationParameterResultOptimized", resourceCulture);

        public static string WellCalibrationParameterResultOptimizedDiff => ResourceManager.GetString("WellCalibrationParameterResultOptimizedDiff", resourceCulture);

        public static string WellCalibrationParameterResultOriginal => ResourceManager.GetString("WellCalibrationParameterResultOriginal", resourceCulture);

        public static string WellCalibrationParameter_FixedPorts_InjectionRate => ResourceManager.GetString("WellCalibrationParameter_FixedPorts_InjectionRate", resourceCulture);

        public static string WellCalibrationParameter_FractureHalfLength => ResourceManager.GetString("WellCalibrationParameter_FractureHalfLength", resourceCulture);

        public static string WellCalibrationParameter_FractureWidth => ResourceManager.GetString("WellCalibrationParameter_FractureWidth", resourceCulture);

        public static string WellCalibrationParameter_GLR => ResourceManager.GetString("WellCalibrationParameter_GLR", resourceCulture);

        public static string WellCalibrationParameter_GOR => ResourceManager.GetString("WellCalibrationParameter_GOR", resourceCulture);

        public static string WellCalibrationParameter_GWR => ResourceManager.GetString("WellCalibrationParameter_GWR", resourceCulture);

        public static string WellCalibrationParameter_GasLift_InjectionFlowrate => ResourceManager.GetString("WellCalibrationParameter_GasLift_InjectionFlowrate", resourceCulture);

        public static string WellCalibrationParameter_GasLift_SurfaceInjectionPressure => ResourceManager.GetString("WellCalibrationParameter_GasLift_SurfaceInjectionPressure", resourceCulture);

        public static string WellCalibrationParameter_GasLift_SurfaceInjectionRate => ResourceManager.GetString("WellCalibrationParameter_GasLift_SurfaceInjectionRate", resourceCulture);

        public static string WellCalibrationParameter_InitialValue => ResourceManager.GetString("WellCalibrationParameter_InitialValue", resourceCulture);

        public static string WellCalibrationParameter_Inlet_Pressure => ResourceManager.GetString("WellCalibrationParameter_Inlet_Pressure", resourceCulture);

        public static string WellCalibrationParameter_Inlet_Temperature => ResourceManager.GetString("WellCalibrationParameter_Inlet_Temperature", resourceCulture);

        public static string WellCalibrationParameter_InnerReservoirPermeability => ResourceManager.GetString("WellCalibrationParameter_InnerReservoirPermeability", resourceCulture);

        public static string WellCalibrationParameter_JonesCoefficientA => ResourceManager.GetString("WellCalibrationParameter_JonesCoefficientA", resourceCulture);

        public static string WellCalibrationParameter_JonesCoefficientB => ResourceManager.GetString("WellCalibrationParameter_JonesCoefficientB", resourceCulture);

        public static string WellCalibrationParameter_LGR => ResourceManager.GetString("WellCalibrationParameter_LGR", resourceCulture);

        public static string WellCalibrationParameter_MaxValue => ResourceManager.GetString("WellCalibrationParameter_MaxValue", resourceCulture);

        public static string WellCalibrationParameter_MechanicalSkin => ResourceManager.GetString("WellCalibrationParameter_MechanicalSkin", resourceCulture);

        public static string WellCalibrationParameter_MinValue => ResourceManager.GetString("WellCalibrationParameter_MinValue", resourceCulture);

        public static string WellCalibrationParameter_OGR => ResourceManager.GetString("WellCalibrationParameter_OGR", resourceCulture);

        public static string WellCalibrationParameter_OuterReservoirPermeability => ResourceManager.GetString("WellCalibrationParameter_OuterReservoirPermeability", resourceCulture);

        public static string WellCalibrationParameter_Outlet_Pressure => ResourceManager.GetString("WellCalibrationParameter_Outlet_Pressure", resourceCulture);

        public static string WellCalibrationParameter_Outlet_Temperature => ResourceManager.GetString("WellCalibrationParameter_Outlet_Temperature", resourceCulture);

        public static string WellCalibrationParameter_PCP_DischargePressure => ResourceManager.GetString("WellCalibrationParameter_PCP_DischargePressure", resourceCulture);

        public static string WellCalibrationParameter_PCP_DischargeTemperature => ResourceManager.GetString("WellCalibrationParameter_PCP_DischargeTemperature", resourceCulture);

        public static string WellCalibrationParameter_PCP_Head_Factor => ResourceManager.GetString("WellCalibrationParameter_PCP_Head_Factor", resourceCulture);

        public static string WellCalibrationParameter_PCP_IntakePressure => ResourceManager.GetString("WellCalibrationParameter_PCP_IntakePressure", resourceCulture);

        public static string WellCalibrationParameter_PCP_IntakeTemperature => ResourceManager.GetString("WellCalibrationParameter_PCP_IntakeTemperature", resourceCulture);

        public static string WellCalibrationParameter_PCP_Operation_Speed => ResourceManager.GetString("WellCalibrationParameter_PCP_Operation_Speed", resourceCulture);

        public static string WellCalibrationParameter_PCP_Slip_Factor => ResourceManager.GetString("WellCalibrationParameter_PCP_Slip_Factor", resourceCulture);

        public static string WellCalibrationParameter_PermeabilityX => ResourceManager.GetString("WellCalibrationParameter_PermeabilityX", resourceCulture);

        public static string WellCalibrationParameter_RateDependentGasSkin => ResourceManager.GetString("WellCalibrationParameter_RateDependentGasSkin", resourceCulture);

        public static string WellCalibrationParameter_RateDependentLiquidSkin => ResourceManager.GetString("WellCalibrationParameter_RateDependentLiquidSkin", resourceCulture);

        public static string WellCalibrationParameter_ReservoirPermeability => ResourceManager.GetString("WellCalibrationParameter_ReservoirPermeability", resourceCulture);

        public static string WellCalibrationParameter_ReservoirThickness => ResourceManager.GetString("WellCalibrationParameter_ReservoirThickness", resourceCulture);

        public static string WellCalibrationParameter_Reservoir_Pressure => ResourceManager.GetString("WellCalibrationParameter_Reservoir_Pressure", resourceCulture);

        public static string WellCalibrationParameter_Reservoir_Temperature => ResourceManager.GetString("WellCalibrationParameter_Reservoir_Temperature", resourceCulture);

        public static string WellCalibrationParameter_Skin => ResourceManager.GetString("WellCalibrationParameter_Skin", resourceCulture);

        public static string WellCalibrationParameter_SlopeN => ResourceManager.GetString("WellCalibrationParameter_SlopeN", resourceCulture);

        public static string WellCalibrationParameter_Surface_Gas_Flowrate => ResourceManager.GetString("WellCalibrationParameter_Surface_Gas_Flowrate", resourceCulture);

        public static string WellCalibrationParameter_Surface_Liquid_Flowrate => ResourceManager.GetString("WellCalibrationParameter_Surface_Liquid_Flowrate", resourceCulture);

        public static string WellCalibrationParameter_Test_Weight => ResourceManager.GetString("WellCalibrationParameter_Test_Weight", resourceCulture);

        public static string WellCalibrationParameter_Vogel_Coefficient => ResourceManager.GetString("WellCalibrationParameter_Vogel_Coefficient", resourceCulture);

        public static string WellCalibrationParameter_WGR => ResourceManager.GetString("WellCalibrationParameter_WGR", resourceCulture);

        public static string WellCalibrationParameter_Watercut => ResourceManager.GetString("WellCalibrationParameter_Watercut", resourceCulture);

        public static string WellCalibrationParameter_WellHead_Pressure => ResourceManager.GetString("WellCalibrationParameter_WellHead_Pressure", resourceCulture);

        public static string WellCalibrationParameter_WellHead_Temperature => ResourceManager.GetString("WellCalibrationParameter_WellHead_Temperature", resourceCulture);

        public static string WellCalibrationParameter_WellPi_Pi => ResourceManager.GetString("WellCalibrationParameter_WellPi_Pi", resourceCulture);

        public static string WellCalibrationTestPropertyProvider_isValid_InvalidNamedItemType => ResourceManager.GetString("WellCalibrationTestPropertyProvider_isValid_InvalidNamedItemType", resourceCulture);

        public static string WellStringDescription => ResourceManager.GetString("WellStringDescription", resourceCulture);

        public static string WorkspaceCorrupted_ErrorMessage => ResourceManager.GetString("WorkspaceCorrupted_ErrorMessage", resourceCulture);

        public static string _Space_ => ResourceManager.GetString("_Space_", resourceCulture);

        public static string coreImplM_progressStatus_extractingModelFile => ResourceManager.GetString("coreImplM_progressStatus_extractingModelFile", resourceCulture);

        public static string Temperature => ResourceManager.GetString("Temperature", resourceCulture);
    }
}
