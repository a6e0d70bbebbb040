namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
public static string ImportUnitButtonToolTip {
            get {
                return ResourceManager.GetString("ImportUnitButtonToolTip", resourceCulture);
            }
        }
        
        public static string ImportWellButtonToolTip {
            get {
                return ResourceManager.GetString("ImportWellButtonToolTip", resourceCulture);
            }
        }

        public static string ImportWithEllipses {
            get {
                return ResourceManager.GetString("ImportWithEllipses", resourceCulture);
            }
        }
        
public static string ImpossibleFlowpathSimulation {
            get {
                return ResourceManager.GetString("ImpossibleFlowpathSimulation", resourceCulture);
            }
        }

        public static string Inch_Label {
            get {
                return ResourceManager.GetString("Inch_Label", resourceCulture);
            }
        }

        public static string IncludePipeFitting {
            get {
                return ResourceManager.GetString("IncludePipeFitting", resourceCulture);
            }
        }
        
public static string IncludeTemperature {
            get {
                return ResourceManager.GetString("IncludeTemperature", resourceCulture);
            }
        }

        public static string IncorrectBoundaryConditionCount {
            get {
                return ResourceManager.GetString("IncorrectBoundaryConditionCount", resourceCulture);
            }
        }

        public static string IncorrectFilePath {
            get {
                return ResourceManager.GetString("IncorrectFilePath", resourceCulture);
            }
        }
        
public static string IncorrectInflowSensitivityValues {
            get {
                return ResourceManager.GetString("IncorrectInflowSensitivityValues", resourceCulture);
            }
        }

        public static string IncorrectOutflowSensitivityValues {
            get {
                return ResourceManager.GetString("IncorrectOutflowSensitivityValues", resourceCulture);
            }
        }

        public static string IncorrectSensitivityValues {
            get {
                return ResourceManager.GetString("IncorrectSensitivityValues", resourceCulture);
            }
        }

        public static string IncorrectValueOrContainsIllegalCharacters {
            get {
                return ResourceManager.GetString("IncorrectValueOrContainsIllegalCharacters", resourceCulture);
            }
        }

        public static string IncorrectValueOrRangeSpecified {
            get {
                return ResourceManager.GetString("IncorrectValueOrRangeSpecified", resourceCulture);
            }
        }

        public static string Inflow {
            get {
                return ResourceManager.GetString("Inflow", resourceCulture);
            }
        }
        
public static string InflowCurvePointsInvalidMessage {
            get {
                return ResourceManager.GetString("InflowCurvePointsInvalidMessage", resourceCulture);
            }
        }

        public static string InflowPerf {
            get {
                return ResourceManager.GetString("InflowPerf", resourceCulture);
            }
        }

        public static string InflowPoints {
            get {
                return ResourceManager.GetString("InflowPoints", resourceCulture);
            }
        }
        
public static string InflowSensitivity {
            get {
                return ResourceManager.GetString("InflowSensitivity", resourceCulture);
            }
        }

        public static string InflowSensitivityVariableMissing {
            get {
                return ResourceManager.GetString("InflowSensitivityVariableMissing", resourceCulture);
            }
        }
        
public static string InflowSensitivityVariableValuesMissing {
            get {
                return ResourceManager.GetString("InflowSensitivityVariableValuesMissing", resourceCulture);
            }
        }

        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }

        public static string InfoDetailed {
            get {
                return ResourceManager.GetString("InfoDetailed", resourceCulture);
            }
        }
        
public static string InformationNotAvailable {
            get {
                return ResourceManager.GetString("InformationNotAvailable", resourceCulture);
            }
        }

        public static string InfoSummary {
            get {
                return ResourceManager.GetString("InfoSummary", resourceCulture);
            }
        }

        public static string InitialHoldupRMS {
            get {
                return ResourceManager.GetString("InitialHoldupRMS", resourceCulture);
            }
        }
        
public static string InitializeNetwork {
            get {
                return ResourceManager.GetString("InitializeNetwork", resourceCulture);
            }
        }

        public static string InitialPressureRMS {
            get {
                return ResourceManager.GetString("InitialPressureRMS", resourceCulture);
            }
        }
        
public static string InitialTemperatureRMS {
            get {
                return ResourceManager.GetString("InitialTemperatureRMS", resourceCulture);
            }
        }

        public static string InitialTotalRMS {
            get {
                return ResourceManager.GetString("InitialTotalRMS", resourceCulture);
            }
        }

        public static string InitialVerticalFrictionFactor {
            get {
                return ResourceManager.GetString("InitialVerticalFrictionFactor", resourceCulture);
            }
        }
        
public static string Injection_valve_port_diameter {
            get {
                return ResourceManager.GetString("Injection_valve_port_diameter", resourceCulture);
            }
        }

        public static string Injection_valve_port_diameter_SN {
            get {
                return ResourceManager.GetString("Injection_valve_port_diameter_SN", resourceCulture);
            }
        }
        
public static string InjectionFluidStockTankGasRate {
            get {
                return ResourceManager.GetString("InjectionFluidStockTankGasRate", resourceCulture);
            }
        }
        
public static string InjectionFluidStockTankLiquidRate {
            get {
                return ResourceManager.GetString("InjectionFluidStockTankLiquidRate", resourceCulture);
            }
        }
        
public static string InjectionFluidStockTankMassRate {
            get {
                return ResourceManager.GetString("InjectionFluidStockTankMassRate", resourceCulture);
            }
        }
        
public static string InjectionFluidTemperature {
            get {
                return ResourceManager.GetString("InjectionFluidTemperature", resourceCulture);
            }
        }

        public static string InjectionFluidTemperature_Abbreviation {
            get {
                return ResourceManager.GetString("InjectionFluidTemperature_Abbreviation", resourceCulture);
            }
        }

        public static string InjectionGasRate_Label {
            get {
                return ResourceManager.GetString("InjectionGasRate_Label", resourceCulture);
            }
        }
        
public static string InjectionOptionLabel {
            get {
                return ResourceManager.GetString("InjectionOptionLabel", resourceCulture);
            }
        }
        
public static string InjectionOptions {
            get {
                return ResourceManager.GetString("InjectionOptions", resourceCulture);
            }
        }
        
public static string InjectionOptionsTooltip {
            get {
                return ResourceManager.GetString("InjectionOptionsTooltip", resourceCulture);
            }
        }

        public static string InjectionParameters_Label {
            get {
                return ResourceManager.GetString("InjectionParameters_Label", resourceCulture);
            }
        }
        
public static string InjectionPoint {
            get {
                return ResourceManager.GetString("InjectionPoint", resourceCulture);
            }
        }

        public static string InjectionPoint_ABR {
            get {
                return ResourceManager.GetString("InjectionPoint_ABR", resourceCulture);
            }
        }
        
public static string InjectionPointsBoundaryConditionsWarningMessage {
            get {
                return ResourceManager.GetString("InjectionPointsBoundaryConditionsWarningMessage", resourceCulture);
            }
        }

        public static string InjectionPortTemperature_Abbreviation {
            get {
                return ResourceManager.GetString("InjectionPortTemperature_Abbreviation", resourceCulture);
            }
        }

        public static string InjectionQuantity {
            get {
                return ResourceManager.GetString("InjectionQuantity", resourceCulture);
            }
        }

        public static string InjectionQuantityTooltip {
            get {
                return ResourceManager.GetString("InjectionQuantityTooltip", resourceCulture);
            }
        }

        public static string InjectionQuantityUnit {
            get {
                return ResourceManager.GetString("InjectionQuantityUnit", resourceCulture);
            }
        }
        
public static string InjectionQuantityUnitTooltip {
            get {
                return ResourceManager.GetString("InjectionQuantityUnitTooltip", resourceCulture);
            }
        }

        public static string InjectionThrough_Casing {
            get {
                return ResourceManager.GetString("InjectionThrough_Casing", resourceCulture);
            }
        }

        public static string InjectionThrough_OuterTubing {
            get {
                return ResourceManager.GetString("InjectionThrough_OuterTubing", resourceCulture);
            }
        }

        public static string InjectionThroughLabel {
            get {
                return ResourceManager.GetString("InjectionThroughLabel", resourceCulture);
            }
        }

        public static string InjectionWell_ABR {
            get {
                return ResourceManager.GetString("InjectionWell_ABR", resourceCulture);
            }
        }

        public static string InjectionWellCannotHaveOutgoingConnections {
            get {
                return ResourceManager.GetString("InjectionWellCannotHaveOutgoingConnections", resourceCulture);
            }
        }
        
public static string Injector {
            get {
                return ResourceManager.GetString("Injector", resourceCulture);
            }
        }

        public static string InjectorFluidSourceName {
            get {
                return ResourceManager.GetString("InjectorFluidSourceName", resourceCulture);
            }
        }
        
public static string InjectorsRequireFlowrateMessage {
            get {
                return ResourceManager.GetString("InjectorsRequireFlowrateMessage", resourceCulture);
            }
        }

        public static string Inlet {
            get {
                return ResourceManager.GetString("Inlet", resourceCulture);
            }
        }
        
public static string InletCondition {
            get {
                return ResourceManager.GetString("InletCondition", resourceCulture);
            }
        }

        public static string InletFlowrate_Abbreviation {
            get {
                return ResourceManager.GetString("InletFlowrate_Abbreviation", resourceCulture);
            }
        }

        public static string InletPressure {
            get {
                return ResourceManager.GetString("InletPressure", resourceCulture);
            }
        }

        public static string InletPressureDerivativeOfFlowrate {
            get {
                return ResourceManager.GetString("InletPressureDerivativeOfFlowrate", resourceCulture);
            }
        }
        
public static string InletPressureDerivativeOfOutletPressure {
            get {
                return ResourceManager.GetString("InletPressureDerivativeOfOutletPressure", resourceCulture);
            }
        }
        
public static string InletPressureNotSetMsg {
            get {
                return ResourceManager.GetString("InletPressureNotSetMsg", resourceCulture);
            }
        }

        public static string InletTemperature {
            get {
                return ResourceManager.GetString("InletTemperature", resourceCulture);
            }
        }

        public static string InnerPipeOutsideDiameter {
            get {
                return ResourceManager.GetString("InnerPipeOutsideDiameter", resourceCulture);
            }
        }
        
public static string InnerReservoirCompressibility {
            get {
                return ResourceManager.GetString("InnerReservoirCompressibility", resourceCulture);
            }
        }

        public static string InnerReservoirPermeability {
            get {
                return ResourceManager.GetString("InnerReservoirPermeability", resourceCulture);
            }
        }

        public static string InnerReservoirPorosity {
            get {
                return ResourceManager.GetString("InnerReservoirPorosity", resourceCulture);
            }
        }

        public static string Input {
            get {
                return ResourceManager.GetString("Input", resourceCulture);
            }
        }
        
public static string Input_GLRGORLGROGR {
            get {
                return ResourceManager.GetString("Input_GLRGORLGROGR", resourceCulture);
            }
        }

        public static string Input_GLRGORLGROGR_SN {
            get {
                return ResourceManager.GetString("Input_GLRGORLGROGR_SN", resourceCulture);
            }
        }

        public static string InputGasFlowrate {
            get {
                return ResourceManager.GetString("InputGasFlowrate", resourceCulture);
            }
        }
        
public static string InputLiquidFlowrate {
            get {
                return ResourceManager.GetString("InputLiquidFlowrate", resourceCulture);
            }
        }
        
public static string InputMethod {
            get {
                return ResourceManager.GetString("InputMethod", resourceCulture);
            }
        }
        
public static string InputMethod_Calculate {
            get {
                return ResourceManager.GetString("InputMethod_Calculate", resourceCulture);
            }
        }

        public static string InputMethod_Specify {
            get {
                return ResourceManager.GetString("InputMethod_Specify", resourceCulture);
            }
        }
        
public static string InputMultipleUValues {
            get {
                return ResourceManager.GetString("InputMultipleUValues", resourceCulture);
            }
        }
        
public static string InputOilFlowrate {
            get {
                return ResourceManager.GetString("InputOilFlowrate", resourceCulture);
            }
        }

        public static string InputOneUValue {
            get {
                return ResourceManager.GetString("InputOneUValue", resourceCulture);
            }
        }

        public static string InputSource_Global {
            get {
                return ResourceManager.GetString("InputSource_Global", resourceCulture);
            }
        }

        public static string InputSource_Local {
            get {
                return ResourceManager.GetString("InputSource_Local", resourceCulture);
            }
        }

        public static string InputTotalMassFlowrate {
            get {
                return ResourceManager.GetString("InputTotalMassFlowrate", resourceCulture);
            }
        }

        public static string InputWaterFlowrate {
            get {
                return ResourceManager.GetString("InputWaterFlowrate", resourceCulture);
            }
        }

        public static string Insert {
            get {
                return ResourceManager.GetString("Insert", resourceCulture);
            }
        }
        
public static string InsertConnector2 {
            get {
                return ResourceManager.GetString("InsertConnector2", resourceCulture);
            }
        }
    }
}
