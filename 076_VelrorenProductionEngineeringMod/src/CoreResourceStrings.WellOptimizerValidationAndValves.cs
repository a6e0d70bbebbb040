/*
 * Supplies localized display text for well optimizer validation, valve fields and their tooltips,
 * and assorted well, fluid and pump labels as static read-only properties. Each property is
 * expression-bodied, so every read calls ResourceManager.GetString with a fixed key and the
 * class's shared resourceCulture, and returns whatever that lookup yields at that moment. Nothing
 * is cached here and no call order is required, so a change to resourceCulture between two reads
 * can give two different strings. If a key is not found for the culture or its fallback chain,
 * GetString returns null instead of throwing, so callers may receive null.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class CoreResourceStrings
    {
        /// <summary>
        /// The resource key is the underscore-separated form, not the property name.
        /// ResourceManager matches keys case-sensitively by default, so the key text must equal the
        /// resource entry exactly, whatever the property is called.
        /// </summary>
        public static string ValidationWellOptimizerPressureTolerance => ResourceManager.GetString("Validation_WellOptimizer_PressureTolerance", resourceCulture);

        /// <summary>
        /// Property and key differ in spelling ("Pumplift_Needed_For_MinPower" in the key).
        /// Renaming the property leaves lookups unchanged, but editing the key string requires the
        /// same edit in the resource file, or the lookup returns null.
        /// </summary>
        public static string ValidationWellOptimizerPumpliftNeededForMinPower => ResourceManager.GetString("Validation_WellOptimizer_Pumplift_Needed_For_MinPower", resourceCulture);

        public static string Valve_ActualUnloadingGasInjectionRate => ResourceManager.GetString("Valve_ActualUnloadingGasInjectionRate", resourceCulture);

        /// <summary>
        /// Tooltip properties in the Valve_ group drop the underscore in the property name but keep
        /// a "_Tooltip" suffix in the key. For example,
        /// Valve_ActualUnloadingGasInjectionRateTooltip reads
        /// "Valve_ActualUnloadingGasInjectionRate_Tooltip", which is its label key plus "_Tooltip".
        /// </summary>
        public static string Valve_ActualUnloadingGasInjectionRateTooltip => ResourceManager.GetString("Valve_ActualUnloadingGasInjectionRate_Tooltip", resourceCulture);

        public static string Valve_ActualUnloadingLiquidRate => ResourceManager.GetString("Valve_ActualUnloadingLiquidRate", resourceCulture);

        public static string Valve_ActualUnloadingLiquidRateTooltip => ResourceManager.GetString("Valve_ActualUnloadingLiquidRate_Tooltip", resourceCulture);

        public static string Valve_AmbientTemperature => ResourceManager.GetString("Valve_AmbientTemperature", resourceCulture);

        public static string Valve_AmbientTemperatureTooltip => ResourceManager.GetString("Valve_AmbientTemperature_Tooltip", resourceCulture);

        /// <summary>
        /// Opening and closing pressures, including their surface variants, each have a label key
        /// and a separate tooltip key. Either one can be localized, or left out of a culture's
        /// resources, without affecting the other.
        /// </summary>
        public static string Valve_ClosingPressure => ResourceManager.GetString("Valve_ClosingPressure", resourceCulture);

        public static string Valve_ClosingPressureTooltip => ResourceManager.GetString("Valve_ClosingPressure_Tooltip", resourceCulture);

        public static string Valve_ClosingSurfacePressure => ResourceManager.GetString("Valve_ClosingSurfacePressure", resourceCulture);

        public static string Valve_ClosingSurfacePressureTooltip => ResourceManager.GetString("Valve_ClosingSurfacePressure_Tooltip", resourceCulture);

        public static string Valve_Condition => ResourceManager.GetString("Valve_Condition", resourceCulture);

        public static string Valve_ConditionTooltip => ResourceManager.GetString("Valve_Condition_Tooltip", resourceCulture);

        public static string Valve_DomePressure => ResourceManager.GetString("Valve_DomePressure", resourceCulture);

        public static string Valve_DomePressureTooltip => ResourceManager.GetString("Valve_DomePressure_Tooltip", resourceCulture);

        public static string Valve_GasRate => ResourceManager.GetString("Valve_GasRate", resourceCulture);

        public static string Valve_GasRateTooltip => ResourceManager.GetString("Valve_GasRate_Tooltip", resourceCulture);

        /// <summary>
        /// The key splits the words with underscores ("Valve_Gradient_Lines_Label") while the
        /// property name runs them together. No tooltip property accompanies this label.
        /// </summary>
        public static string Valve_GradientLinesLabel => ResourceManager.GetString("Valve_Gradient_Lines_Label", resourceCulture);

        public static string Valve_InjectionPressure => ResourceManager.GetString("Valve_InjectionPressure", resourceCulture);

        public static string Valve_InjectionPressureTooltip => ResourceManager.GetString("Valve_InjectionPressure_Tooltip", resourceCulture);

        public static string Valve_InjectionTemperature => ResourceManager.GetString("Valve_InjectionTemperature", resourceCulture);

        public static string Valve_InjectionTemperatureTooltip => ResourceManager.GetString("Valve_InjectionTemperature_Tooltip", resourceCulture);

        public static string Valve_MaxProductionPressure => ResourceManager.GetString("Valve_MaxProductionPressure", resourceCulture);

        public static string Valve_MaxProductionPressureTooltip => ResourceManager.GetString("Valve_MaxProductionPressure_Tooltip", resourceCulture);

        /// <summary>
        /// This and the other Valve_ labels re-run the lookup on each access. Binding code that
        /// reads them repeatedly performs one resource lookup per read.
        /// </summary>
        public static string Valve_OpenCloseStatus => ResourceManager.GetString("Valve_OpenCloseStatus", resourceCulture);

        public static string Valve_OpenCloseStatusTooltip => ResourceManager.GetString("Valve_OpenCloseStatus_Tooltip", resourceCulture);

        public static string Valve_OpeningPressure => ResourceManager.GetString("Valve_OpeningPressure", resourceCulture);

        public static string Valve_OpeningPressureTooltip => ResourceManager.GetString("Valve_OpeningPressure_Tooltip", resourceCulture);

        public static string Valve_OpeningSurfacePressure => ResourceManager.GetString("Valve_OpeningSurfacePressure", resourceCulture);

        public static string Valve_OpeningSurfacePressureTooltip => ResourceManager.GetString("Valve_OpeningSurfacePressure_Tooltip", resourceCulture);

        public static string Valve_OperatingPressure => ResourceManager.GetString("Valve_OperatingPressure", resourceCulture);

        public static string Valve_OperatingPressureTooltip => ResourceManager.GetString("Valve_OperatingPressure_Tooltip", resourceCulture);

        /// <summary>
        /// The key spells "PPO" in capitals where the property uses "Ppo". The key's casing is what
        /// must match the resource entry.
        /// </summary>
        public static string Valve_PpoMaxGradientLinesLabel => ResourceManager.GetString("Valve_PPO_Max_Gradient_Lines_Label", resourceCulture);

        public static string Valve_ProductionPressure => ResourceManager.GetString("Valve_ProductionPressure", resourceCulture);

        public static string Valve_ProductionPressureTooltip => ResourceManager.GetString("Valve_ProductionPressure_Tooltip", resourceCulture);

        public static string Valve_ProductionTemperature => ResourceManager.GetString("Valve_ProductionTemperature", resourceCulture);

        public static string Valve_ProductionTemperatureTooltip => ResourceManager.GetString("Valve_ProductionTemperature_Tooltip", resourceCulture);

        public static string Valve_SpringPressure => ResourceManager.GetString("Valve_SpringPressure", resourceCulture);

        public static string Valve_SpringPressureTooltip => ResourceManager.GetString("Valve_SpringPressure_Tooltip", resourceCulture);

        public static string Valve_Temperature => ResourceManager.GetString("Valve_Temperature", resourceCulture);

        public static string Valve_TemperatureTooltip => ResourceManager.GetString("Valve_Temperature_Tooltip", resourceCulture);

        /// <summary>
        /// Unlike most Valve_ entries, the transfer point label has no tooltip property, so a
        /// tooltip lookup for it has nothing to call here.
        /// </summary>
        public static string Valve_TransferPoint => ResourceManager.GetString("Valve_TransferPoint", resourceCulture);

        public static string ValveOrPortWithValidTopDepthRequired => ResourceManager.GetString("ValveOrPortWithValidTopDepthRequired", resourceCulture);

        /// <summary>
        /// The _Design variant is a separate key with its own lookup. Changing the text of one
        /// message does not change the other.
        /// </summary>
        public static string ValveOrPortWithValidTopDepthRequired_Design => ResourceManager.GetString("ValveOrPortWithValidTopDepthRequired_Design", resourceCulture);

        /// <summary>
        /// Here the property name keeps the key's underscores and casing exactly, so the two read
        /// identically.
        /// </summary>
        public static string Variable_Number_sensitivity => ResourceManager.GetString("Variable_Number_sensitivity", resourceCulture);

        public static string Vertical_flow_correlation => ResourceManager.GetString("Vertical_flow_correlation", resourceCulture);

        public static string VerticalFrictionFactor => ResourceManager.GetString("VerticalFrictionFactor", resourceCulture);

        public static string VerticalHoldupFactor => ResourceManager.GetString("VerticalHoldupFactor", resourceCulture);

        public static string Viscosity => ResourceManager.GetString("Viscosity", resourceCulture);

        /// <summary>
        /// The four viscosity correction-factor labels (efficiency, flowrate, head, power) are
        /// independent keys, each looked up on its own.
        /// </summary>
        public static string ViscosityCorrelationFactorForEfficiency => ResourceManager.GetString("ViscosityCorrelationFactorForEfficiency", resourceCulture);

        public static string ViscosityCorrelationFactorForFlowrate => ResourceManager.GetString("ViscosityCorrelationFactorForFlowrate", resourceCulture);

        public static string ViscosityCorrelationFactorForHead => ResourceManager.GetString("ViscosityCorrelationFactorForHead", resourceCulture);

        public static string ViscosityCorrelationFactorForPower => ResourceManager.GetString("ViscosityCorrelationFactorForPower", resourceCulture);

        /// <summary>
        /// The property name and the key are the same string, so a rename of one without the other
        /// would break the match.
        /// </summary>
        public static string VpcWarning => ResourceManager.GetString("VpcWarning", resourceCulture);

        /// <summary>
        /// The Warning_ entries return message text only. Deciding when to show a warning, and any
        /// formatting arguments, is left to the caller.
        /// </summary>
        public static string Warning_DesignParametersChanged_ReselectPump => ResourceManager.GetString("Warning_DesignParametersChanged_ReselectPump", resourceCulture);

        public static string Warning_IncompatibleMissingGradeInfo => ResourceManager.GetString("Warning_IncompatibleMissingGradeInfo", resourceCulture);

        public static string Warning_IncompatibleMissingPositionInfo => ResourceManager.GetString("Warning_IncompatibleMissingPositionInfo", resourceCulture);

        public static string Warning_ModelChanged_ReselectPump => ResourceManager.GetString("Warning_ModelChanged_ReselectPump", resourceCulture);

        public static string WaterComponentMustBeAdded => ResourceManager.GetString("WaterComponentMustBeAdded", resourceCulture);

        public static string WaterFlowrate => ResourceManager.GetString("WaterFlowrate", resourceCulture);

        public static string WaterHoldup => ResourceManager.GetString("WaterHoldup", resourceCulture);

        /// <summary>
        /// If this string holds composite-format placeholders, callers must supply them through
        /// string.Format. The property returns the raw resource text unchanged.
        /// </summary>
        public static string WaterMoleFractionGreaterThanZero => ResourceManager.GetString("WaterMoleFractionGreaterThanZero", resourceCulture);

        public static string WaterOilRatio => ResourceManager.GetString("WaterOilRatio", resourceCulture);

        public static string WaterSG => ResourceManager.GetString("WaterSG", resourceCulture);

        public static string WaterTemplate => ResourceManager.GetString("WaterTemplate", resourceCulture);

        public static string WaxSubCoolMax => ResourceManager.GetString("WaxSubCoolMax", resourceCulture);

        /// <summary>
        /// A short generic key such as "Well" must exist exactly once in the resource set, because
        /// GetString resolves one entry per name.
        /// </summary>
        public static string Well => ResourceManager.GetString("Well", resourceCulture);

        public static string WellCalibration_PublishFailedMessage => ResourceManager.GetString("WellCalibration_PublishFailedMessage", resourceCulture);

        public static string WellHorzLength => ResourceManager.GetString("WellHorzLength", resourceCulture);

        public static string WellOptimizerBeanSize => ResourceManager.GetString("WellOptimizerBeanSize", resourceCulture);

        /// <summary>
        /// WellOptimizer tooltip keys end in "Tooltip" with no underscore, unlike the Valve_
        /// pattern. Writing "WellOptimizerBeanSize_Tooltip" would name an entry that is not found
        /// and would return null.
        /// </summary>
        public static string WellOptimizerBeanSizeTooltip => ResourceManager.GetString("WellOptimizerBeanSizeTooltip", resourceCulture);

        public static string WellOptimizerBubblePoint => ResourceManager.GetString("WellOptimizerBubblePoint", resourceCulture);

        public static string WellOptimizerBubblePointTooltip => ResourceManager.GetString("WellOptimizerBubblePointTooltip", resourceCulture);

        /// <summary>
        /// The label and tooltip pair follows the WellOptimizer convention: the key equals the
        /// property name, with the tooltip key appending "Tooltip".
        /// </summary>
        public static string WellOptimizerCHP => ResourceManager.GetString("WellOptimizerCHP", resourceCulture);

        public static string WellOptimizerCHPTooltip => ResourceManager.GetString("WellOptimizerCHPTooltip", resourceCulture);

        /// <summary>
        /// This pair follows the same convention. Both keys are read through resourceCulture, so a
        /// culture lacking either entry falls back to the neutral resources, if present, before
        /// yielding null.
        /// </summary>
        public static string WellOptimizerCO2Max => ResourceManager.GetString("WellOptimizerCO2Max", resourceCulture);

        public static string WellOptimizerCO2MaxTooltip => ResourceManager.GetString("WellOptimizerCO2MaxTooltip", resourceCulture);

        /// <summary>
        /// This is the last property and follows the same pattern: a fixed key, a fresh lookup on
        /// every read, and a null result if the key is absent.
        /// </summary>
        public static string WellOptimizerDrawdown => ResourceManager.GetString("WellOptimizerDrawdown", resourceCulture);
    }
}
