namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreStrings {
        
        /// <summary>
        ///   Looks up a localized string similar to Compressor.
        /// </summary>
        public static string EquipmentVariableObjectType_Compressor {
            get {
                return ResourceManager.GetString("EquipmentVariableObjectType_Compressor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downhole Choke.
        /// </summary>
        public static string EquipmentVariableObjectType_Downholechoke {
            get {
                return ResourceManager.GetString("EquipmentVariableObjectType_Downholechoke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downhole ESP.
        /// </summary>
        public static string EquipmentVariableObjectType_DownholeEsp {
            get {
                return ResourceManager.GetString("EquipmentVariableObjectType_DownholeEsp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downhole Sssv.
        /// </summary>
        public static string EquipmentVariableObjectType_Downholesssv {
            get {
                return ResourceManager.GetString("EquipmentVariableObjectType_Downholesssv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expander.
        /// </summary>
        public static string EquipmentVariableObjectType_Expander {
            get {
                return ResourceManager.GetString("EquipmentVariableObjectType_Expander", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generic Pump.
        /// </summary>
        public static string EquipmentVariableObjectType_Genericpump {
            get {
                return ResourceManager.GetString("EquipmentVariableObjectType_Genericpump", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MultiPhase Booster.
        /// </summary>
        public static string EquipmentVariableObjectType_Multiphasebooster {
            get {
                return ResourceManager.GetString("EquipmentVariableObjectType_Multiphasebooster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Completion.
        /// </summary>
        public static string EquipmentVariableObjectType_Verticalcompletion {
            get {
                return ResourceManager.GetString("EquipmentVariableObjectType_Verticalcompletion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erosional Velocity Ratio.
        /// </summary>
        public static string ErosionalVelocityRatio {
            get {
                return ResourceManager.GetString("ErosionalVelocityRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to API 14E.
        /// </summary>
        public static string ErosionModel_API14e {
            get {
                return ResourceManager.GetString("ErosionModel_API14e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Salama 2000.
        /// </summary>
        public static string ErosionModel_Salama2000 {
            get {
                return ResourceManager.GetString("ErosionModel_Salama2000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erosion Model.
        /// </summary>
        public static string ErosionModelCaption {
            get {
                return ResourceManager.GetString("ErosionModelCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erosion options.
        /// </summary>
        public static string ErosionOptions {
            get {
                return ResourceManager.GetString("ErosionOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erosion Options.
        /// </summary>
        public static string ErosionOptionsTabHeader {
            get {
                return ResourceManager.GetString("ErosionOptionsTabHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erosion Ratio.
        /// </summary>
        public static string ErosionRatio {
            get {
                return ResourceManager.GetString("ErosionRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erosion Velocity.
        /// </summary>
        public static string ErosionVelocity {
            get {
                return ResourceManager.GetString("ErosionVelocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erosion Velocity Constant (C).
        /// </summary>
        public static string ErosionVelocityConstant {
            get {
                return ResourceManager.GetString("ErosionVelocityConstant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to display results.
        /// </summary>
        public static string Error_FailedToDisplayResults {
            get {
                return ResourceManager.GetString("Error_FailedToDisplayResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to read results.
        /// </summary>
        public static string Error_FailedToReadResults {
            get {
                return ResourceManager.GetString("Error_FailedToReadResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results Error.
        /// </summary>
        public static string Error_ResultsError {
            get {
                return ResourceManager.GetString("Error_ResultsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ESP design for injection wells is not supported.
        /// </summary>
        public static string ErrorMessage_ESPDesignForInjectionWellsIsNotSupported {
            get {
                return ResourceManager.GetString("ErrorMessage_ESPDesignForInjectionWellsIsNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inlet not defined, please select a valid Node or Junction Connection.
        /// </summary>
        public static string ErrorMessage_InletNotDefined {
            get {
                return ResourceManager.GetString("ErrorMessage_InletNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieving profile variables for branch, unable to use junction connection as sink - End of Branch.
        /// </summary>
        public static string ErrorMessage_JunctionEndOfBranch {
            get {
                return ResourceManager.GetString("ErrorMessage_JunctionEndOfBranch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Junction is not source.
        /// </summary>
        public static string ErrorMessage_JunctionIsNotSource {
            get {
                return ResourceManager.GetString("ErrorMessage_JunctionIsNotSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple active Compressors are not supported in the Compressor design module.
        /// </summary>
        public static string ErrorMessage_MultiComp {
            get {
                return ResourceManager.GetString("ErrorMessage_MultiComp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple active ESPs are not supported in the ESP design module.
        /// </summary>
        public static string ErrorMessage_MultiESP {
            get {
                return ResourceManager.GetString("ErrorMessage_MultiESP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple active Multiphase boosters are not supported in the Multiphase booster design module.
        /// </summary>
        public static string ErrorMessage_MultiGasLift {
            get {
                return ResourceManager.GetString("ErrorMessage_MultiGasLift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple active Generic Pumps are not supported in the Generic Pump design module.
        /// </summary>
        public static string ErrorMessage_MultiPCP {
            get {
                return ResourceManager.GetString("ErrorMessage_MultiPCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple well completions not supported..
        /// </summary>
        public static string ErrorMessage_MultipleWells {
            get {
                return ResourceManager.GetString("ErrorMessage_MultipleWells", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected branch does not contain an active  Compressor.
        /// </summary>
        public static string ErrorMessage_NoComp {
            get {
                return ResourceManager.GetString("ErrorMessage_NoComp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Equipment Selected.
        /// </summary>
        public static string ErrorMessage_NoEquipmentSelected {
            get {
                return ResourceManager.GetString("ErrorMessage_NoEquipmentSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No fluid is defined in selected component {0}.
        /// </summary>
        public static string ErrorMessage_NoFluidDefined {
            get {
                return ResourceManager.GetString("ErrorMessage_NoFluidDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No item selected.
        /// </summary>
        public static string ErrorMessage_NoItemSelected {
            get {
                return ResourceManager.GetString("ErrorMessage_NoItemSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected item is inactive.
        /// </summary>
        public static string ErrorMessage_SelectedItemIsInactive {
            get {
                return ResourceManager.GetString("ErrorMessage_SelectedItemIsInactive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieving profile variables for branch, unable to use junction connection as source - End of Branch.
        /// </summary>
        public static string ErrorMessage_SourceJunctionEndOfBranch {
            get {
                return ResourceManager.GetString("ErrorMessage_SourceJunctionEndOfBranch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to open Pipe Tally file.
        /// </summary>
        public static string ErrorMessage_UnableToOpenWorkspace {
            get {
                return ResourceManager.GetString("ErrorMessage_UnableToOpenWorkspace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsupported fluid type {0}.
        /// </summary>
        public static string ErrorMessage_UnsupportedFluidType {
            get {
                return ResourceManager.GetString("ErrorMessage_UnsupportedFluidType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong equipment selected.
        /// </summary>
        public static string ErrorMessage_WrongEquipmentSelected {
            get {
                return ResourceManager.GetString("ErrorMessage_WrongEquipmentSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Ensure you select:
        ///  1) A Compressor item in the comp design module, 
        ///  2) A Pump item in the Generic Pump design module, 
        ///  3) A MultiPhase Booster item in the MultiPhase booster design module, 
        ///  4) A Choke item in the Choke design module,  
        ///  5) A SSSV item in the SSSV design module.
        /// Only the respective Equipment design supports Process Max profile..
        /// </summary>
        public static string ErrorMsg_ForMaxProfile_Selection {
            get {
                return ResourceManager.GetString("ErrorMsg_ForMaxProfile_Selection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to       &lt;FlowDocument xmlns=&quot;http://schemas.microsoft.com/winfx/2006/xaml/presentation&quot; xml:lang=&quot;en-US&quot;&gt;&lt;Paragraph&gt;Electrical Submersible Pump (ESP) design module generates ESP size recommendations and associated systems analysis based on established inflow and intake conditions.&lt;/Paragraph&gt;&lt;Paragraph/&gt;&lt;Paragraph&gt;Detailed mechanical integrity design should be considered a precursor to the following ESP system recommendations. Ensure a downhole temperature gradient is used to accommodate expected temperature profile across the expected flow regimes, and the hydraulic diameter is adjusted to accurately capture expected velocities in the casings annulus between intake and pump.&lt;/Paragraph&gt;&lt;Paragraph/&gt;&lt;Paragraph&gt;The ESP performance curves can be obtained from the manufac [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ESP {
            get {
                return ResourceManager.GetString("ESP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ESP DeltaP.
        /// </summary>
        public static string ESP_DeltaP {
            get {
                return ResourceManager.GetString("ESP_DeltaP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of stages (specified).
        /// </summary>
        public static string ESP_DeltaP_SN {
            get {
                return ResourceManager.GetString("ESP_DeltaP_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Efficiency.
        /// </summary>
        public static string ESP_Efficiency {
            get {
                return ResourceManager.GetString("ESP_Efficiency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of stages (specified).
        /// </summary>
        public static string ESP_Efficiency_SN {
            get {
                return ResourceManager.GetString("ESP_Efficiency_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Head.
        /// </summary>
        public static string ESP_Head {
            get {
                return ResourceManager.GetString("ESP_Head", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of stages (specified).
        /// </summary>
        public static string ESP_Head_SN {
            get {
                return ResourceManager.GetString("ESP_Head_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of stages.
        /// </summary>
        public static string ESP_Number_of_Stages {
            get {
                return ResourceManager.GetString("ESP_Number_of_Stages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of stages (specified).
        /// </summary>
        public static string ESP_Number_of_Stages_SN {
            get {
                return ResourceManager.GetString("ESP_Number_of_Stages_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Esp_OperatingFrequency_ValidationName.
        /// </summary>
        public static string Esp_OperatingFrequency_ValidationName {
            get {
                return ResourceManager.GetString("Esp_OperatingFrequency_ValidationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power.
        /// </summary>
        public static string ESP_Power {
            get {
                return ResourceManager.GetString("ESP_Power", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of stages (specified).
        /// </summary>
        public static string ESP_Power_SN {
            get {
                return ResourceManager.GetString("ESP_Power_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slippage factor.
        /// </summary>
        public static string ESP_Slippage_Factor {
            get {
                return ResourceManager.GetString("ESP_Slippage_Factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to      &lt;FlowDocument xmlns=&quot;http://schemas.microsoft.com/winfx/2006/xaml/presentation&quot; xml:lang=&quot;en-US&quot;&gt;&lt;Paragraph&gt;This drop down list reflects the catalogues avaliable to select the performance curve for ESPs. OLGA Navigator includes built-in catalogues ESP catalogues for general use. Additional manufacturer ESP catalogues can also be added with new .dhp files, which are to be placed in the &quot;Catalogues/ESP/Downhole&quot; folder within the installation directory.&lt;/Paragraph&gt;&lt;Paragraph/&gt;&lt;Paragraph&gt;Selecting a catalogue will load a list of individual ESPs and associated series to select from. Upon creation of a new ESP entry, library properties of the selected ESP are loaded as used for calculations within design module.&lt;/Paragraph&gt;&lt;/FlowDocument&gt;.
        /// </summary>
        public static string ESP_Tooltip {
            get {
                return ResourceManager.GetString("ESP_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume Gas at pump inlet.
        /// </summary>
        public static string ESP_Volume__Gas_at_pump_inlet {
            get {
                return ResourceManager.GetString("ESP_Volume__Gas_at_pump_inlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of stages (specified).
        /// </summary>
        public static string ESP_Volume__Gas_at_pump_inlet_SN {
            get {
                return ResourceManager.GetString("ESP_Volume__Gas_at_pump_inlet_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Frequency.
        /// </summary>
        public static string ESPBaseFrequency {
            get {
                return ResourceManager.GetString("ESPBaseFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Speed.
        /// </summary>
        public static string ESPBaseSpeed {
            get {
                return ResourceManager.GetString("ESPBaseSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ESP Catalog.
        /// </summary>
        public static string ESPCatalog {
            get {
                return ResourceManager.GetString("ESPCatalog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to      &lt;FlowDocument xmlns=&quot;http://schemas.microsoft.com/winfx/2006/xaml/presentation&quot; xml:lang=&quot;en-US&quot;&gt;&lt;Paragraph&gt;This field corresponds to the manufactures reference table used for the calculations in the ESP design module.&lt;/Paragraph&gt;&lt;Paragraph/&gt;&lt;Paragraph&gt;Loading a new .dhp file into the interface will display a drop down menu of the built-in or user-provided ESPs. Once the ESP has been selected, a drop down menu of the available series for that model become available for selection.&lt;/Paragraph&gt;&lt;Paragraph/&gt;&lt;Paragraph&gt;On selection of the ESP model and series, the performance curve is loaded and the diameter,  [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ESPCatalog_Tooltip {
            get {
                return ResourceManager.GetString("ESPCatalog_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No bodupump equipment is available. Use hydraulic equipment creation wizard to create one..
        /// </summary>
        public static string ESPD_DummyPump {
            get {
                return ResourceManager.GetString("ESPD_DummyPump", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ESP Actual Performance Plots.
        /// </summary>
        public static string ESPDActualPerfPlot_Header {
            get {
                return ResourceManager.GetString("ESPDActualPerfPlot_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ESP Actual Variances Plots.
        /// </summary>
        public static string ESPDActualVariancePlot_Header {
            get {
                return ResourceManager.GetString("ESPDActualVariancePlot_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diameter selected is larger than casing diameter..
        /// </summary>
        public static string ESPDEquipmentClearance {
            get {
                return ResourceManager.GetString("ESPDEquipmentClearance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ESP Design.
        /// </summary>
        public static string ESPDesign {
            get {
                return ResourceManager.GetString("ESPDesign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to      &lt;FlowDocument xmlns=&quot;http://schemas.microsoft.com/winfx/2006/xaml/presentation&quot; xml:lang=&quot;en-US&quot;&gt;&lt;Paragraph&gt;This drop down list reflects the catalogue types available to select the performance curve for ESP stages. OLGA Navigator includes built-in catalogues number of stages for general use.&lt;/Paragraph&gt;&lt;Paragraph/&gt;&lt;Paragraph&gt;Selecting a catalogue will load a list of individual ESP models, series and number of stages associated with performance curve to select from. Upon creation of a new ESP entry, library properties of the selected ESP stage are loaded as used for calculations within design module.&lt;/Paragraph&gt;&lt;/FlowDocument&gt;.
        /// </summary>
        public static string ESPDesign_Tooltip {
            get {
                return ResourceManager.GetString("ESPDesign_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uses the ID of the ESPDesign step to perform a fotget-me-not linking..
        /// </summary>
        public static string ESPDesignDescription {
            get {
                return ResourceManager.GetString("ESPDesignDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flow rate factor.
        /// </summary>
        public static string ESPDFlowrateFactor {
            get {
                return ResourceManager.GetString("ESPDFlowrateFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fluid Level.
        /// </summary>
        public static string ESPDFluidLevel {
            get {
                return ResourceManager.GetString("ESPDFluidLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fluid Over Pump.
        /// </summary>
        public static string ESPDFluidOverPump {
            get {
                return ResourceManager.GetString("ESPDFluidOverPump", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fluid Temperature Rise.
        /// </summary>
        public static string ESPDFluidTemperatureRise {
            get {
                return ResourceManager.GetString("ESPDFluidTemperatureRise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Sep Efficiency.
        /// </summary>
        public static string ESPDGasSepEfficiency {
            get {
                return ResourceManager.GetString("ESPDGasSepEfficiency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Separator turned On.
        /// </summary>
        public static string ESPDGasSepPresent {
            get {
                return ResourceManager.GetString("ESPDGasSepPresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Head Calculation: Pump Inlet Conditions.
        /// </summary>
        public static string ESPDHdInletConditions {
            get {
                return ResourceManager.GetString("ESPDHdInletConditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Head Calculation: Pump Selection.
        /// </summary>
        public static string ESPDHdPumpSelection {
            get {
                return ResourceManager.GetString("ESPDHdPumpSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Head Factor.
        /// </summary>
        public static string ESPDHeadFactor {
            get {
                return ResourceManager.GetString("ESPDHeadFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diameter.
        /// </summary>
        public static string ESPDiameter {
            get {
                return ResourceManager.GetString("ESPDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diameter selected is larger than casing diameter.
        /// </summary>
        public static string ESPDiameterTooLargeMsg {
            get {
                return ResourceManager.GetString("ESPDiameterTooLargeMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intake Gas Rate.
        /// </summary>
        public static string ESPDIntakeGasRate {
            get {
                return ResourceManager.GetString("ESPDIntakeGasRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intake Gas Volume Fraction.
        /// </summary>
        public static string ESPDIntakeGasVolFraction {
            get {
                return ResourceManager.GetString("ESPDIntakeGasVolFraction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intake Liquid Rate.
        /// </summary>
        public static string ESPDIntakeLiquidRate {
            get {
                return ResourceManager.GetString("ESPDIntakeLiquidRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intake Pressure.
        /// </summary>
        public static string ESPDIntakePressure {
            get {
                return ResourceManager.GetString("ESPDIntakePressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intake Total Rate.
        /// </summary>
        public static string ESPDIntakeTotalRate {
            get {
                return ResourceManager.GetString("ESPDIntakeTotalRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Stages.
        /// </summary>
        public static string ESPDNumStagesReq {
            get {
                return ResourceManager.GetString("ESPDNumStagesReq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operating Flow Rate.
        /// </summary>
        public static string ESPDOperatingFlowRate {
            get {
                return ResourceManager.GetString("ESPDOperatingFlowRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ESP Performance with Post ESP Node.
        /// </summary>
        public static string ESPDPostESPNodalPlot_Header {
            get {
                return ResourceManager.GetString("ESPDPostESPNodalPlot_Header", resourceCulture);
            }
        }
    }
}
