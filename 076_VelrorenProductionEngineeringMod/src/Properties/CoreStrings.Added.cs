namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the callers read that the generated parts of this class lack; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string AssociateFluidID => ResourceManager.GetString("AssociateFluidID", t2u3g5nvnox_t0j);

        public static string BackSlash => ResourceManager.GetString("BackSlash", t2u3g5nvnox_t0j);

        public static string BottomMD => ResourceManager.GetString("BottomMD", t2u3g5nvnox_t0j);

        public static string CableCatalogData => ResourceManager.GetString("CableCatalogData", t2u3g5nvnox_t0j);

        public static string CableCrossSectionalArea => ResourceManager.GetString("CableCrossSectionalArea", t2u3g5nvnox_t0j);

        public static string CableLength => ResourceManager.GetString("CableLength", t2u3g5nvnox_t0j);

        public static string CableSize => ResourceManager.GetString("CableSize", t2u3g5nvnox_t0j);

        public static string Calibration => ResourceManager.GetString("Calibration", t2u3g5nvnox_t0j);

        public static string CalibrationGasViscosityLabel => ResourceManager.GetString("CalibrationGasViscosityLabel", t2u3g5nvnox_t0j);

        public static string CalibrationGasZFactorLabel => ResourceManager.GetString("CalibrationGasZFactorLabel", t2u3g5nvnox_t0j);

        public static string CalibrationGorLabel => ResourceManager.GetString("CalibrationGorLabel", t2u3g5nvnox_t0j);

        public static string CalibrationOilFvfAboveLabel => ResourceManager.GetString("CalibrationOilFvfAboveLabel", t2u3g5nvnox_t0j);

        public static string CalibrationOilFvfAtOrBelowLabel => ResourceManager.GetString("CalibrationOilFvfAtOrBelowLabel", t2u3g5nvnox_t0j);

        public static string CalibrationOilViscosityAboveLabel => ResourceManager.GetString("CalibrationOilViscosityAboveLabel", t2u3g5nvnox_t0j);

        public static string CalibrationOilViscosityAtOrBelowLabel => ResourceManager.GetString("CalibrationOilViscosityAtOrBelowLabel", t2u3g5nvnox_t0j);

        public static string CalibrationOilViscosityLabel => ResourceManager.GetString("CalibrationOilViscosityLabel", t2u3g5nvnox_t0j);

        public static string CalibrationTypeDescription_OFVF => ResourceManager.GetString("CalibrationTypeDescription_OFVF", t2u3g5nvnox_t0j);

        public static string Casing => ResourceManager.GetString("Casing", t2u3g5nvnox_t0j);

        public static string CheckValveSettingText => ResourceManager.GetString("CheckValveSettingText", t2u3g5nvnox_t0j);

        public static string CondensateRate => ResourceManager.GetString("CondensateRate", t2u3g5nvnox_t0j);

        public static string CoreM_ModelData_Exception_FlushDatabase => ResourceManager.GetString("CoreM_ModelData_Exception_FlushDatabase", t2u3g5nvnox_t0j);

        public static string CoreM_N_msp0pi9nbxf2_CannotDeleteCurveFile => ResourceManager.GetString("CoreM_N_msp0pi9nbxf2_CannotDeleteCurveFile", t2u3g5nvnox_t0j);

        public static string CoreM_PublishToPipesimDirectoryStatus => ResourceManager.GetString("CoreM_PublishToPipesimDirectoryStatus", t2u3g5nvnox_t0j);

        public static string CoreM_SaveToDestinationStatus => ResourceManager.GetString("CoreM_SaveToDestinationStatus", t2u3g5nvnox_t0j);

        public static string Date_Label => ResourceManager.GetString("Date_Label", t2u3g5nvnox_t0j);

        public static string DeleteBothLongAndShortStringsPrompt => ResourceManager.GetString("DeleteBothLongAndShortStringsPrompt", t2u3g5nvnox_t0j);

        public static string DeleteBothOuterAndInnerStringsPrompt => ResourceManager.GetString("DeleteBothOuterAndInnerStringsPrompt", t2u3g5nvnox_t0j);

        public static string DeleteItemName => ResourceManager.GetString("DeleteItemName", t2u3g5nvnox_t0j);

        public static string Department_Label => ResourceManager.GetString("Department_Label", t2u3g5nvnox_t0j);

        public static string DesignEngineer_Label => ResourceManager.GetString("DesignEngineer_Label", t2u3g5nvnox_t0j);

        public static string DesignMethodType_IpoPtMinMax => ResourceManager.GetString("DesignMethodType_IpoPtMinMax", t2u3g5nvnox_t0j);

        public static string DesignMethodType_IpoSurfaceClose => ResourceManager.GetString("DesignMethodType_IpoSurfaceClose", t2u3g5nvnox_t0j);

        public static string DeviationSurvey_MD => ResourceManager.GetString("DeviationSurvey_MD", t2u3g5nvnox_t0j);

        public static string DogLeg => ResourceManager.GetString("DogLeg", t2u3g5nvnox_t0j);

        public static string ESPMotorCatalogData => ResourceManager.GetString("ESPMotorCatalogData", t2u3g5nvnox_t0j);

        public static string FlowControlValve_NumberOfPorts => ResourceManager.GetString("FlowControlValve_NumberOfPorts", t2u3g5nvnox_t0j);

        public static string FlowControlValve_PortDiameter => ResourceManager.GetString("FlowControlValve_PortDiameter", t2u3g5nvnox_t0j);

        public static string FlowControlValve_ValvePosition => ResourceManager.GetString("FlowControlValve_ValvePosition", t2u3g5nvnox_t0j);

        public static string FlowDirection => ResourceManager.GetString("FlowDirection", t2u3g5nvnox_t0j);

        public static string FlowDirectionType => ResourceManager.GetString("FlowDirectionType", t2u3g5nvnox_t0j);

        public static string FlowDirectionType_OptionText => ResourceManager.GetString("FlowDirectionType_OptionText", t2u3g5nvnox_t0j);

        public static string GasFlowRate => ResourceManager.GetString("GasFlowRate", t2u3g5nvnox_t0j);

        public static string InitializationException_WorkspaceNull => ResourceManager.GetString("InitializationException_WorkspaceNull", t2u3g5nvnox_t0j);

        public static string InnerDiameter => ResourceManager.GetString("InnerDiameter", t2u3g5nvnox_t0j);

        public static string IsDummy => ResourceManager.GetString("IsDummy", t2u3g5nvnox_t0j);

        public static string Key => ResourceManager.GetString("Key", t2u3g5nvnox_t0j);

        public static string Last_Node_In_Flow_Path_Should_Be_Either_Source_Or_Tubing => ResourceManager.GetString("Last_Node_In_Flow_Path_Should_Be_Either_Source_Or_Tubing", t2u3g5nvnox_t0j);

        public static string LiquidLevelTop_Label => ResourceManager.GetString("LiquidLevelTop_Label", t2u3g5nvnox_t0j);

        public static string Loading_SystemPerformanceResults => ResourceManager.GetString("Loading_SystemPerformanceResults", t2u3g5nvnox_t0j);

        public static string LocatingDpValve_Label => ResourceManager.GetString("LocatingDpValve_Label", t2u3g5nvnox_t0j);

        public static string LogOutOfDelfi => ResourceManager.GetString("LogOutOfDelfi", t2u3g5nvnox_t0j);

        public static string Login => ResourceManager.GetString("Login", t2u3g5nvnox_t0j);

        public static string LoginToDelfi => ResourceManager.GetString("LoginToDelfi", t2u3g5nvnox_t0j);

        public static string Logout => ResourceManager.GetString("Logout", t2u3g5nvnox_t0j);

        public static string LongTubingHeadFluidTemperature => ResourceManager.GetString("LongTubingHeadFluidTemperature", t2u3g5nvnox_t0j);

        public static string Manufacturer_Label => ResourceManager.GetString("Manufacturer_Label", t2u3g5nvnox_t0j);

        public static string MeasurementPointDepth_DisplayProp => ResourceManager.GetString("MeasurementPointDepth_DisplayProp", t2u3g5nvnox_t0j);

        public static string MotorFullLoadAmps => ResourceManager.GetString("MotorFullLoadAmps", t2u3g5nvnox_t0j);

        public static string MultiCasePerWell => ResourceManager.GetString("MultiCasePerWell", t2u3g5nvnox_t0j);

        public static string NAME => ResourceManager.GetString("NAME", t2u3g5nvnox_t0j);

        public static string NotSupportedFileType => ResourceManager.GetString("NotSupportedFileType", t2u3g5nvnox_t0j);

        public static string OuterDiameter => ResourceManager.GetString("OuterDiameter", t2u3g5nvnox_t0j);

        public static string OutletEquipmentOptionText => ResourceManager.GetString("OutletEquipmentOptionText", t2u3g5nvnox_t0j);

        public static string ProfileCreator_CreatePerf_Error => ResourceManager.GetString("ProfileCreator_CreatePerf_Error", t2u3g5nvnox_t0j);

        public static string ProfileCreator_TranslateNodeTypeForBranchCreator_Junction => ResourceManager.GetString("ProfileCreator_TranslateNodeTypeForBranchCreator_Junction", t2u3g5nvnox_t0j);

        public static string StringEmpty => ResourceManager.GetString("StringEmpty", t2u3g5nvnox_t0j);

        public static string SystemAnalysis => ResourceManager.GetString("SystemAnalysis", t2u3g5nvnox_t0j);

        public static string SystemPerformance => ResourceManager.GetString("SystemPerformance", t2u3g5nvnox_t0j);

        public static string SystemPerformance_Sensitivity_Inlet => ResourceManager.GetString("SystemPerformance_Sensitivity_Inlet", t2u3g5nvnox_t0j);

        public static string SystemPerformance_Sensitivity_Outlet => ResourceManager.GetString("SystemPerformance_Sensitivity_Outlet", t2u3g5nvnox_t0j);

        public static string SystemPerformance_Unconverge_Case_suffix => ResourceManager.GetString("SystemPerformance_Unconverge_Case_suffix", t2u3g5nvnox_t0j);

        public static string TVDAxisOffsetSE => ResourceManager.GetString("TVDAxisOffsetSE", t2u3g5nvnox_t0j);

        public static string TargetInjectionGasPressure => ResourceManager.GetString("TargetInjectionGasPressure", t2u3g5nvnox_t0j);

        public static string TargetInjectionGasRateLabel => ResourceManager.GetString("TargetInjectionGasRateLabel", t2u3g5nvnox_t0j);

        public static string TargetInjectionPressure_PropertyName => ResourceManager.GetString("TargetInjectionPressure_PropertyName", t2u3g5nvnox_t0j);

        public static string TargetInjectionPressure_ValidationName => ResourceManager.GetString("TargetInjectionPressure_ValidationName", t2u3g5nvnox_t0j);

        public static string TargetInjectionRate => ResourceManager.GetString("TargetInjectionRate", t2u3g5nvnox_t0j);

        public static string TargetInjectionRate_Target_ValidationName => ResourceManager.GetString("TargetInjectionRate_Target_ValidationName", t2u3g5nvnox_t0j);

        public static string TargetProductionRate_Label => ResourceManager.GetString("TargetProductionRate_Label", t2u3g5nvnox_t0j);

        public static string TaskDataComparison => ResourceManager.GetString("TaskDataComparison", t2u3g5nvnox_t0j);

        public static string TaskDataMatching => ResourceManager.GetString("TaskDataMatching", t2u3g5nvnox_t0j);

        public static string TaskWellCalibration => ResourceManager.GetString("TaskWellCalibration", t2u3g5nvnox_t0j);

        public static string TestRackTemp_Label => ResourceManager.GetString("TestRackTemp_Label", t2u3g5nvnox_t0j);

        public static string ThermalConductivity => ResourceManager.GetString("ThermalConductivity", t2u3g5nvnox_t0j);

        public static string TopMD => ResourceManager.GetString("TopMD", t2u3g5nvnox_t0j);

        public static string TrueVerticalDepth => ResourceManager.GetString("TrueVerticalDepth", t2u3g5nvnox_t0j);

        public static string TubingSectionsTypeClassificationOptionText => ResourceManager.GetString("TubingSectionsTypeClassificationOptionText", t2u3g5nvnox_t0j);

        public static string UnableToCreateStudySummary => ResourceManager.GetString("UnableToCreateStudySummary", t2u3g5nvnox_t0j);

        public static string UnitTypeConstant_Fahrenheit => ResourceManager.GetString("UnitTypeConstant_Fahrenheit", t2u3g5nvnox_t0j);

        public static string UnitTypeConstant_Fraction => ResourceManager.GetString("UnitTypeConstant_Fraction", t2u3g5nvnox_t0j);

        public static string UnitTypeConstant_Mscf_over_STB => ResourceManager.GetString("UnitTypeConstant_Mscf_over_STB", t2u3g5nvnox_t0j);

        public static string UnitTypeConstant_Percent => ResourceManager.GetString("UnitTypeConstant_Percent", t2u3g5nvnox_t0j);

        public static string UnitTypeConstant_RPM => ResourceManager.GetString("UnitTypeConstant_RPM", t2u3g5nvnox_t0j);

        public static string UnitTypeConstant_STBOverMscf => ResourceManager.GetString("UnitTypeConstant_STBOverMscf", t2u3g5nvnox_t0j);

        public static string UnitTypeConstant_psia => ResourceManager.GetString("UnitTypeConstant_psia", t2u3g5nvnox_t0j);

        public static string UpgradeNotPossibleMessage => ResourceManager.GetString("UpgradeNotPossibleMessage", t2u3g5nvnox_t0j);

        public static string WellCalibractionParameterProviderNotNamedItem => ResourceManager.GetString("WellCalibractionParameterProviderNotNamedItem", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameterFactor_Horizontal_Friction_Factor => ResourceManager.GetString("WellCalibrationParameterFactor_Horizontal_Friction_Factor", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameterFactor_Horizontal_Holdup_Factor => ResourceManager.GetString("WellCalibrationParameterFactor_Horizontal_Holdup_Factor", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameterFactor_U_Value_Multiplier => ResourceManager.GetString("WellCalibrationParameterFactor_U_Value_Multiplier", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameterFactor_Vertical_Friction_Factor => ResourceManager.GetString("WellCalibrationParameterFactor_Vertical_Friction_Factor", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameterFactor_Vertical_Holdup_Factor => ResourceManager.GetString("WellCalibrationParameterFactor_Vertical_Holdup_Factor", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameterResultOptimized => ResourceManager.GetString("WellCalibrationParameterResultOptimized", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameterResultOptimizedDiff => ResourceManager.GetString("WellCalibrationParameterResultOptimizedDiff", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameterResultOriginal => ResourceManager.GetString("WellCalibrationParameterResultOriginal", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_FixedPorts_InjectionRate => ResourceManager.GetString("WellCalibrationParameter_FixedPorts_InjectionRate", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_FractureHalfLength => ResourceManager.GetString("WellCalibrationParameter_FractureHalfLength", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_FractureWidth => ResourceManager.GetString("WellCalibrationParameter_FractureWidth", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_GLR => ResourceManager.GetString("WellCalibrationParameter_GLR", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_GOR => ResourceManager.GetString("WellCalibrationParameter_GOR", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_GWR => ResourceManager.GetString("WellCalibrationParameter_GWR", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_GasLift_InjectionFlowrate => ResourceManager.GetString("WellCalibrationParameter_GasLift_InjectionFlowrate", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_GasLift_SurfaceInjectionPressure => ResourceManager.GetString("WellCalibrationParameter_GasLift_SurfaceInjectionPressure", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_GasLift_SurfaceInjectionRate => ResourceManager.GetString("WellCalibrationParameter_GasLift_SurfaceInjectionRate", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_InitialValue => ResourceManager.GetString("WellCalibrationParameter_InitialValue", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_Inlet_Pressure => ResourceManager.GetString("WellCalibrationParameter_Inlet_Pressure", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_Inlet_Temperature => ResourceManager.GetString("WellCalibrationParameter_Inlet_Temperature", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_InnerReservoirPermeability => ResourceManager.GetString("WellCalibrationParameter_InnerReservoirPermeability", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_JonesCoefficientA => ResourceManager.GetString("WellCalibrationParameter_JonesCoefficientA", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_JonesCoefficientB => ResourceManager.GetString("WellCalibrationParameter_JonesCoefficientB", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_LGR => ResourceManager.GetString("WellCalibrationParameter_LGR", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_MaxValue => ResourceManager.GetString("WellCalibrationParameter_MaxValue", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_MechanicalSkin => ResourceManager.GetString("WellCalibrationParameter_MechanicalSkin", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_MinValue => ResourceManager.GetString("WellCalibrationParameter_MinValue", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_OGR => ResourceManager.GetString("WellCalibrationParameter_OGR", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_OuterReservoirPermeability => ResourceManager.GetString("WellCalibrationParameter_OuterReservoirPermeability", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_Outlet_Pressure => ResourceManager.GetString("WellCalibrationParameter_Outlet_Pressure", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_Outlet_Temperature => ResourceManager.GetString("WellCalibrationParameter_Outlet_Temperature", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_PCP_DischargePressure => ResourceManager.GetString("WellCalibrationParameter_PCP_DischargePressure", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_PCP_DischargeTemperature => ResourceManager.GetString("WellCalibrationParameter_PCP_DischargeTemperature", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_PCP_Head_Factor => ResourceManager.GetString("WellCalibrationParameter_PCP_Head_Factor", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_PCP_IntakePressure => ResourceManager.GetString("WellCalibrationParameter_PCP_IntakePressure", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_PCP_IntakeTemperature => ResourceManager.GetString("WellCalibrationParameter_PCP_IntakeTemperature", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_PCP_Operation_Speed => ResourceManager.GetString("WellCalibrationParameter_PCP_Operation_Speed", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_PCP_Slip_Factor => ResourceManager.GetString("WellCalibrationParameter_PCP_Slip_Factor", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_PermeabilityX => ResourceManager.GetString("WellCalibrationParameter_PermeabilityX", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_RateDependentGasSkin => ResourceManager.GetString("WellCalibrationParameter_RateDependentGasSkin", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_RateDependentLiquidSkin => ResourceManager.GetString("WellCalibrationParameter_RateDependentLiquidSkin", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_ReservoirPermeability => ResourceManager.GetString("WellCalibrationParameter_ReservoirPermeability", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_ReservoirThickness => ResourceManager.GetString("WellCalibrationParameter_ReservoirThickness", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_Reservoir_Pressure => ResourceManager.GetString("WellCalibrationParameter_Reservoir_Pressure", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_Reservoir_Temperature => ResourceManager.GetString("WellCalibrationParameter_Reservoir_Temperature", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_Skin => ResourceManager.GetString("WellCalibrationParameter_Skin", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_SlopeN => ResourceManager.GetString("WellCalibrationParameter_SlopeN", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_Surface_Gas_Flowrate => ResourceManager.GetString("WellCalibrationParameter_Surface_Gas_Flowrate", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_Surface_Liquid_Flowrate => ResourceManager.GetString("WellCalibrationParameter_Surface_Liquid_Flowrate", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_Test_Weight => ResourceManager.GetString("WellCalibrationParameter_Test_Weight", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_Vogel_Coefficient => ResourceManager.GetString("WellCalibrationParameter_Vogel_Coefficient", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_WGR => ResourceManager.GetString("WellCalibrationParameter_WGR", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_Watercut => ResourceManager.GetString("WellCalibrationParameter_Watercut", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_WellHead_Pressure => ResourceManager.GetString("WellCalibrationParameter_WellHead_Pressure", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_WellHead_Temperature => ResourceManager.GetString("WellCalibrationParameter_WellHead_Temperature", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameter_WellPi_Pi => ResourceManager.GetString("WellCalibrationParameter_WellPi_Pi", t2u3g5nvnox_t0j);

        public static string WellCalibrationTestPropertyProvider_isValid_InvalidNamedItemType => ResourceManager.GetString("WellCalibrationTestPropertyProvider_isValid_InvalidNamedItemType", t2u3g5nvnox_t0j);

        public static string WellStringDescription => ResourceManager.GetString("WellStringDescription", t2u3g5nvnox_t0j);

        public static string WorkspaceCorrupted_ErrorMessage => ResourceManager.GetString("WorkspaceCorrupted_ErrorMessage", t2u3g5nvnox_t0j);

        public static string _Space_ => ResourceManager.GetString("_Space_", t2u3g5nvnox_t0j);

        public static string coreImplM_progressStatus_extractingModelFile => ResourceManager.GetString("coreImplM_progressStatus_extractingModelFile", t2u3g5nvnox_t0j);

        public static string Temperature => ResourceManager.GetString("Temperature", t2u3g5nvnox_t0j);
    }
}
