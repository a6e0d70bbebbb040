namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class CoreResourceStrings
    {
        public static string ValidationWellOptimizerPressureTolerance => ResourceManager.GetString("Validation_WellOptimizer_PressureTolerance", uhp59whgk_4xvh5);

        public static string ValidationWellOptimizerPumpliftNeededForMinPower => ResourceManager.GetString("Validation_WellOptimizer_Pumplift_Needed_For_MinPower", uhp59whgk_4xvh5);

        public static string Valve_ActualUnloadingGasInjectionRate => ResourceManager.GetString("Valve_ActualUnloadingGasInjectionRate", uhp59whgk_4xvh5);

        public static string Valve_ActualUnloadingGasInjectionRateTooltip => ResourceManager.GetString("Valve_ActualUnloadingGasInjectionRate_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_ActualUnloadingLiquidRate => ResourceManager.GetString("Valve_ActualUnloadingLiquidRate", uhp59whgk_4xvh5);

        public static string Valve_ActualUnloadingLiquidRateTooltip => ResourceManager.GetString("Valve_ActualUnloadingLiquidRate_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_AmbientTemperature => ResourceManager.GetString("Valve_AmbientTemperature", uhp59whgk_4xvh5);

        public static string Valve_AmbientTemperatureTooltip => ResourceManager.GetString("Valve_AmbientTemperature_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_ClosingPressure => ResourceManager.GetString("Valve_ClosingPressure", uhp59whgk_4xvh5);

        public static string Valve_ClosingPressureTooltip => ResourceManager.GetString("Valve_ClosingPressure_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_ClosingSurfacePressure => ResourceManager.GetString("Valve_ClosingSurfacePressure", uhp59whgk_4xvh5);

        public static string Valve_ClosingSurfacePressureTooltip => ResourceManager.GetString("Valve_ClosingSurfacePressure_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_Condition => ResourceManager.GetString("Valve_Condition", uhp59whgk_4xvh5);

        public static string Valve_ConditionTooltip => ResourceManager.GetString("Valve_Condition_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_DomePressure => ResourceManager.GetString("Valve_DomePressure", uhp59whgk_4xvh5);

        public static string Valve_DomePressureTooltip => ResourceManager.GetString("Valve_DomePressure_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_GasRate => ResourceManager.GetString("Valve_GasRate", uhp59whgk_4xvh5);

        public static string Valve_GasRateTooltip => ResourceManager.GetString("Valve_GasRate_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_GradientLinesLabel => ResourceManager.GetString("Valve_Gradient_Lines_Label", uhp59whgk_4xvh5);

        public static string Valve_InjectionPressure => ResourceManager.GetString("Valve_InjectionPressure", uhp59whgk_4xvh5);

        public static string Valve_InjectionPressureTooltip => ResourceManager.GetString("Valve_InjectionPressure_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_InjectionTemperature => ResourceManager.GetString("Valve_InjectionTemperature", uhp59whgk_4xvh5);

        public static string Valve_InjectionTemperatureTooltip => ResourceManager.GetString("Valve_InjectionTemperature_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_MaxProductionPressure => ResourceManager.GetString("Valve_MaxProductionPressure", uhp59whgk_4xvh5);

        public static string Valve_MaxProductionPressureTooltip => ResourceManager.GetString("Valve_MaxProductionPressure_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_OpenCloseStatus => ResourceManager.GetString("Valve_OpenCloseStatus", uhp59whgk_4xvh5);

        public static string Valve_OpenCloseStatusTooltip => ResourceManager.GetString("Valve_OpenCloseStatus_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_OpeningPressure => ResourceManager.GetString("Valve_OpeningPressure", uhp59whgk_4xvh5);

        public static string Valve_OpeningPressureTooltip => ResourceManager.GetString("Valve_OpeningPressure_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_OpeningSurfacePressure => ResourceManager.GetString("Valve_OpeningSurfacePressure", uhp59whgk_4xvh5);

        public static string Valve_OpeningSurfacePressureTooltip => ResourceManager.GetString("Valve_OpeningSurfacePressure_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_OperatingPressure => ResourceManager.GetString("Valve_OperatingPressure", uhp59whgk_4xvh5);

        public static string Valve_OperatingPressureTooltip => ResourceManager.GetString("Valve_OperatingPressure_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_PpoMaxGradientLinesLabel => ResourceManager.GetString("Valve_PPO_Max_Gradient_Lines_Label", uhp59whgk_4xvh5);

        public static string Valve_ProductionPressure => ResourceManager.GetString("Valve_ProductionPressure", uhp59whgk_4xvh5);

        public static string Valve_ProductionPressureTooltip => ResourceManager.GetString("Valve_ProductionPressure_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_ProductionTemperature => ResourceManager.GetString("Valve_ProductionTemperature", uhp59whgk_4xvh5);

        public static string Valve_ProductionTemperatureTooltip => ResourceManager.GetString("Valve_ProductionTemperature_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_SpringPressure => ResourceManager.GetString("Valve_SpringPressure", uhp59whgk_4xvh5);

        public static string Valve_SpringPressureTooltip => ResourceManager.GetString("Valve_SpringPressure_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_Temperature => ResourceManager.GetString("Valve_Temperature", uhp59whgk_4xvh5);

        public static string Valve_TemperatureTooltip => ResourceManager.GetString("Valve_Temperature_Tooltip", uhp59whgk_4xvh5);

        public static string Valve_TransferPoint => ResourceManager.GetString("Valve_TransferPoint", uhp59whgk_4xvh5);

        public static string ValveOrPortWithValidTopDepthRequired => ResourceManager.GetString("ValveOrPortWithValidTopDepthRequired", uhp59whgk_4xvh5);

        public static string ValveOrPortWithValidTopDepthRequired_Design => ResourceManager.GetString("ValveOrPortWithValidTopDepthRequired_Design", uhp59whgk_4xvh5);

        public static string Variable_Number_sensitivity => ResourceManager.GetString("Variable_Number_sensitivity", uhp59whgk_4xvh5);

        public static string Vertical_flow_correlation => ResourceManager.GetString("Vertical_flow_correlation", uhp59whgk_4xvh5);

        public static string VerticalFrictionFactor => ResourceManager.GetString("VerticalFrictionFactor", uhp59whgk_4xvh5);

        public static string VerticalHoldupFactor => ResourceManager.GetString("VerticalHoldupFactor", uhp59whgk_4xvh5);

        public static string Viscosity => ResourceManager.GetString("Viscosity", uhp59whgk_4xvh5);

        public static string ViscosityCorrelationFactorForEfficiency => ResourceManager.GetString("ViscosityCorrelationFactorForEfficiency", uhp59whgk_4xvh5);

        public static string ViscosityCorrelationFactorForFlowrate => ResourceManager.GetString("ViscosityCorrelationFactorForFlowrate", uhp59whgk_4xvh5);

        public static string ViscosityCorrelationFactorForHead => ResourceManager.GetString("ViscosityCorrelationFactorForHead", uhp59whgk_4xvh5);

        public static string ViscosityCorrelationFactorForPower => ResourceManager.GetString("ViscosityCorrelationFactorForPower", uhp59whgk_4xvh5);

        public static string VpcWarning => ResourceManager.GetString("VpcWarning", uhp59whgk_4xvh5);

        public static string Warning_DesignParametersChanged_ReselectPump => ResourceManager.GetString("Warning_DesignParametersChanged_ReselectPump", uhp59whgk_4xvh5);

        public static string Warning_IncompatibleMissingGradeInfo => ResourceManager.GetString("Warning_IncompatibleMissingGradeInfo", uhp59whgk_4xvh5);

        public static string Warning_IncompatibleMissingPositionInfo => ResourceManager.GetString("Warning_IncompatibleMissingPositionInfo", uhp59whgk_4xvh5);

        public static string Warning_ModelChanged_ReselectPump => ResourceManager.GetString("Warning_ModelChanged_ReselectPump", uhp59whgk_4xvh5);

        public static string WaterComponentMustBeAdded => ResourceManager.GetString("WaterComponentMustBeAdded", uhp59whgk_4xvh5);

        public static string WaterFlowrate => ResourceManager.GetString("WaterFlowrate", uhp59whgk_4xvh5);

        public static string WaterHoldup => ResourceManager.GetString("WaterHoldup", uhp59whgk_4xvh5);

        public static string WaterMoleFractionGreaterThanZero => ResourceManager.GetString("WaterMoleFractionGreaterThanZero", uhp59whgk_4xvh5);

        public static string WaterOilRatio => ResourceManager.GetString("WaterOilRatio", uhp59whgk_4xvh5);

        public static string WaterSG => ResourceManager.GetString("WaterSG", uhp59whgk_4xvh5);

        public static string WaterTemplate => ResourceManager.GetString("WaterTemplate", uhp59whgk_4xvh5);

        public static string WaxSubCoolMax => ResourceManager.GetString("WaxSubCoolMax", uhp59whgk_4xvh5);

        public static string Well => ResourceManager.GetString("Well", uhp59whgk_4xvh5);

        public static string WellCalibration_PublishFailedMessage => ResourceManager.GetString("WellCalibration_PublishFailedMessage", uhp59whgk_4xvh5);

        public static string WellHorzLength => ResourceManager.GetString("WellHorzLength", uhp59whgk_4xvh5);

        public static string WellOptimizerBeanSize => ResourceManager.GetString("WellOptimizerBeanSize", uhp59whgk_4xvh5);

        public static string WellOptimizerBeanSizeTooltip => ResourceManager.GetString("WellOptimizerBeanSizeTooltip", uhp59whgk_4xvh5);

        public static string WellOptimizerBubblePoint => ResourceManager.GetString("WellOptimizerBubblePoint", uhp59whgk_4xvh5);

        public static string WellOptimizerBubblePointTooltip => ResourceManager.GetString("WellOptimizerBubblePointTooltip", uhp59whgk_4xvh5);

        public static string WellOptimizerCHP => ResourceManager.GetString("WellOptimizerCHP", uhp59whgk_4xvh5);

        public static string WellOptimizerCHPTooltip => ResourceManager.GetString("WellOptimizerCHPTooltip", uhp59whgk_4xvh5);

        public static string WellOptimizerCO2Max => ResourceManager.GetString("WellOptimizerCO2Max", uhp59whgk_4xvh5);

        public static string WellOptimizerCO2MaxTooltip => ResourceManager.GetString("WellOptimizerCO2MaxTooltip", uhp59whgk_4xvh5);

        public static string WellOptimizerDrawdown => ResourceManager.GetString("WellOptimizerDrawdown", uhp59whgk_4xvh5);
    }
}
