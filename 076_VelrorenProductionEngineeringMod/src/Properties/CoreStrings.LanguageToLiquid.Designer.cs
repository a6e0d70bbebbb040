namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreStrings {
        
        /// <summary>
        ///   Looks up a localized string similar to Language change will take effect after restarting the application..
        /// </summary>
        public static string LanguageChangeOnRestart {
            get {
                return ResourceManager.GetString("LanguageChangeOnRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Las File must have at least one data channel.
        /// </summary>
        public static string LasAtLeastOneDataChannelMustBeDefined {
            get {
                return ResourceManager.GetString("LasAtLeastOneDataChannelMustBeDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Depth Channel ({0}) must be defined..
        /// </summary>
        public static string LasDepthChannelMustBeDefined {
            get {
                return ResourceManager.GetString("LasDepthChannelMustBeDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Depth channel {0} not found in LAS file.
        /// </summary>
        public static string LasDepthChannelNotFound {
            get {
                return ResourceManager.GetString("LasDepthChannelNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Las File &apos;{0}&apos; could not be imported..
        /// </summary>
        public static string LasFileCouldNotBeImported {
            get {
                return ResourceManager.GetString("LasFileCouldNotBeImported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LAS Files (*.las)|*.las|All Files (*.*)|*.*.
        /// </summary>
        public static string LASFilter {
            get {
                return ResourceManager.GetString("LASFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit for parameter {0} must be an ASCII character string..
        /// </summary>
        public static string LasInvalidAsciiInUnit {
            get {
                return ResourceManager.GetString("LasInvalidAsciiInUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid unit {0} defined for channel {1}.
        /// </summary>
        public static string LasInvalidChannelUnit {
            get {
                return ResourceManager.GetString("LasInvalidChannelUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid unit {0} defined for {1} ({2}) parameter..
        /// </summary>
        public static string LasInvalidParameterUnit {
            get {
                return ResourceManager.GetString("LasInvalidParameterUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Curve in LAS file has an unknown unit. Please refer help for more information..
        /// </summary>
        public static string LasRefHelpForUnits {
            get {
                return ResourceManager.GetString("LasRefHelpForUnits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start depth must be defined..
        /// </summary>
        public static string LasStartDepthMustBeDefined {
            get {
                return ResourceManager.GetString("LasStartDepthMustBeDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to STEP must be defined and be greater than 0..
        /// </summary>
        public static string LasStepMustBeDefined {
            get {
                return ResourceManager.GetString("LasStepMustBeDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop depth must be defined..
        /// </summary>
        public static string LasStopDepthMustBeDefined {
            get {
                return ResourceManager.GetString("LasStopDepthMustBeDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Modified: {0}.
        /// </summary>
        public static string LastModifiedDate {
            get {
                return ResourceManager.GetString("LastModifiedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit {0} will be replaced by {1} for this curve..
        /// </summary>
        public static string LasUnitWillBeReplaced {
            get {
                return ResourceManager.GetString("LasUnitWillBeReplaced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latent Heat of Vaporization.
        /// </summary>
        public static string LatentHeatOfVaporization {
            get {
                return ResourceManager.GetString("LatentHeatOfVaporization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latitude.
        /// </summary>
        public static string Latitude {
            get {
                return ResourceManager.GetString("Latitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launching task {0}....
        /// </summary>
        public static string LaunchingTask {
            get {
                return ResourceManager.GetString("LaunchingTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layer.
        /// </summary>
        public static string Layer {
            get {
                return ResourceManager.GetString("Layer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layer with name &apos;{0}&apos; does not exist for object &apos;{1}&apos;.
        /// </summary>
        public static string LayerNotExsitingError {
            get {
                return ResourceManager.GetString("LayerNotExsitingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The network layers in the order rendered. Check to see which layers are visible in the active document..
        /// </summary>
        public static string Layers_Tooltip {
            get {
                return ResourceManager.GetString("Layers_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layout.
        /// </summary>
        public static string Layout {
            get {
                return ResourceManager.GetString("Layout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Tasks or Inputs.
        /// </summary>
        public static string Layout_DoNotShowTasksAndInputs {
            get {
                return ResourceManager.GetString("Layout_DoNotShowTasksAndInputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inputs Only.
        /// </summary>
        public static string Layout_ShowInputsOnly {
            get {
                return ResourceManager.GetString("Layout_ShowInputsOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks and Inputs.
        /// </summary>
        public static string Layout_ShowTasksAndInputs {
            get {
                return ResourceManager.GetString("Layout_ShowTasksAndInputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks Only.
        /// </summary>
        public static string Layout_ShowTasksOnly {
            get {
                return ResourceManager.GetString("Layout_ShowTasksOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to How to show the potential input for task requirements and task for input availability.
        /// </summary>
        public static string Layout_Tooltip {
            get {
                return ResourceManager.GetString("Layout_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        public static string LayoutDirection_Left {
            get {
                return ResourceManager.GetString("LayoutDirection_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string LayoutDirection_Right {
            get {
                return ResourceManager.GetString("LayoutDirection_Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layout Type.
        /// </summary>
        public static string LayoutType {
            get {
                return ResourceManager.GetString("LayoutType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Layout.
        /// </summary>
        public static string LayoutType_Auto {
            get {
                return ResourceManager.GetString("LayoutType_Auto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Layout.
        /// </summary>
        public static string LayoutType_None {
            get {
                return ResourceManager.GetString("LayoutType_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preserve Known Positions.
        /// </summary>
        public static string LayoutType_PreserveKnownPositions {
            get {
                return ResourceManager.GetString("LayoutType_PreserveKnownPositions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Items.
        /// </summary>
        public static string LayoutType_SelectedItems {
            get {
                return ResourceManager.GetString("LayoutType_SelectedItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model Annotations.
        /// </summary>
        public static string Legend {
            get {
                return ResourceManager.GetString("Legend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creates a new Model Annotation with text properties defining what the legend will display..
        /// </summary>
        public static string Legend_Tooltip {
            get {
                return ResourceManager.GetString("Legend_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length.
        /// </summary>
        public static string Length {
            get {
                return ResourceManager.GetString("Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Less Than (&lt;).
        /// </summary>
        public static string LessThan {
            get {
                return ResourceManager.GetString("LessThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Less Than or Equal (&lt;=).
        /// </summary>
        public static string LessThanEqual {
            get {
                return ResourceManager.GetString("LessThanEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local Grid Refinement (LGR) does not correspond to any reservoir properties..
        /// </summary>
        public static string LGRNotDefined {
            get {
                return ResourceManager.GetString("LGRNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Checkout.
        /// </summary>
        public static string LicenseCheckout {
            get {
                return ResourceManager.GetString("LicenseCheckout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to As needed.
        /// </summary>
        public static string LicenseCheckoutOption_AsNeeded {
            get {
                return ResourceManager.GetString("LicenseCheckoutOption_AsNeeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At startup.
        /// </summary>
        public static string LicenseCheckoutOption_AtStartup {
            get {
                return ResourceManager.GetString("LicenseCheckoutOption_AtStartup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available.
        /// </summary>
        public static string LicensedFeatureStatus_Available {
            get {
                return ResourceManager.GetString("LicensedFeatureStatus_Available", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Available.
        /// </summary>
        public static string LicensedFeatureStatus_NotAvailable {
            get {
                return ResourceManager.GetString("LicensedFeatureStatus_NotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string LicensedFeatureStatus_Unknown {
            get {
                return ResourceManager.GetString("LicensedFeatureStatus_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licensing Error.
        /// </summary>
        public static string LicenseError {
            get {
                return ResourceManager.GetString("LicenseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LedaFlow.
        /// </summary>
        public static string LicenseFeature_LedaFlow {
            get {
                return ResourceManager.GetString("LicenseFeature_LedaFlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MultiflashAsphaltine.
        /// </summary>
        public static string LicenseFeature_MultiflashAsphaltine {
            get {
                return ResourceManager.GetString("LicenseFeature_MultiflashAsphaltine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MultiflashBase.
        /// </summary>
        public static string LicenseFeature_MultiflashBase {
            get {
                return ResourceManager.GetString("LicenseFeature_MultiflashBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MultiflashHydrates.
        /// </summary>
        public static string LicenseFeature_MultiflashHydrates {
            get {
                return ResourceManager.GetString("LicenseFeature_MultiflashHydrates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MultiflashWax.
        /// </summary>
        public static string LicenseFeature_MultiflashWax {
            get {
                return ResourceManager.GetString("LicenseFeature_MultiflashWax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OLGA3Phase.
        /// </summary>
        public static string LicenseFeature_Olga3Phase {
            get {
                return ResourceManager.GetString("LicenseFeature_Olga3Phase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PipesimAdvancedWell.
        /// </summary>
        public static string LicenseFeature_PipesimAdvancedWell {
            get {
                return ResourceManager.GetString("LicenseFeature_PipesimAdvancedWell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PipesimNetworkEngine.
        /// </summary>
        public static string LicenseFeature_PipesimNetworkEngine {
            get {
                return ResourceManager.GetString("LicenseFeature_PipesimNetworkEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PipesimNetworkModeling.
        /// </summary>
        public static string LicenseFeature_PipesimNetworkModeling {
            get {
                return ResourceManager.GetString("LicenseFeature_PipesimNetworkModeling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PipesimSingleBranchEngine.
        /// </summary>
        public static string LicenseFeature_PipesimSingleBranchEngine {
            get {
                return ResourceManager.GetString("LicenseFeature_PipesimSingleBranchEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PipesimSingleBranchModeling.
        /// </summary>
        public static string LicenseFeature_PipesimSingleBranchModeling {
            get {
                return ResourceManager.GetString("LicenseFeature_PipesimSingleBranchModeling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PVTBase.
        /// </summary>
        public static string LicenseFeature_PVTToolboxBase {
            get {
                return ResourceManager.GetString("LicenseFeature_PVTToolboxBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PythonToolkit.
        /// </summary>
        public static string LicenseFeature_PythonToolkit {
            get {
                return ResourceManager.GetString("LicenseFeature_PythonToolkit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PVTfluid.
        /// </summary>
        public static string LicenseFeature_SymmetryPVT {
            get {
                return ResourceManager.GetString("LicenseFeature_SymmetryPVT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TPA.
        /// </summary>
        public static string LicenseFeature_TPA {
            get {
                return ResourceManager.GetString("LicenseFeature_TPA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Information.
        /// </summary>
        public static string LicenseInformation {
            get {
                return ResourceManager.GetString("LicenseInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The license has been lost..
        /// </summary>
        public static string LicenseLost {
            get {
                return ResourceManager.GetString("LicenseLost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A problem occurred while checking out licenses.  
        ///        Do you want to continue?.
        /// </summary>
        public static string LicensePreCheckoutFailed {
            get {
                return ResourceManager.GetString("LicensePreCheckoutFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking license...
        /// </summary>
        public static string LicenseReconnecting {
            get {
                return ResourceManager.GetString("LicenseReconnecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A problem occurred while releasing the license..
        /// </summary>
        public static string LicenseReleaseFailed {
            get {
                return ResourceManager.GetString("LicenseReleaseFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please checkin the license.
        /// </summary>
        public static string LicenseRestored {
            get {
                return ResourceManager.GetString("LicenseRestored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licensing.
        /// </summary>
        public static string Licensing {
            get {
                return ResourceManager.GetString("Licensing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lift Pump Fixed Power Loss.
        /// </summary>
        public static string LiftPumpFixedPowerLoss {
            get {
                return ResourceManager.GetString("LiftPumpFixedPowerLoss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lift Pump Power Coefficient.
        /// </summary>
        public static string LiftPumpPowerCoefficient {
            get {
                return ResourceManager.GetString("LiftPumpPowerCoefficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lift Pump Power Correction.
        /// </summary>
        public static string LiftPumpPowerCorrection {
            get {
                return ResourceManager.GetString("LiftPumpPowerCorrection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limited by.
        /// </summary>
        public static string LimitedBy {
            get {
                return ResourceManager.GetString("LimitedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limit Inflow Curves.
        /// </summary>
        public static string LimitInflowCurves {
            get {
                return ResourceManager.GetString("LimitInflowCurves", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limit Outflow Curves.
        /// </summary>
        public static string LimitOutflowCurves {
            get {
                return ResourceManager.GetString("LimitOutflowCurves", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        public static string LineNodeAdd {
            get {
                return ResourceManager.GetString("LineNodeAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add new line nodes. You can also use (+) to add..
        /// </summary>
        public static string LineNodeAdd_Tooltip {
            get {
                return ResourceManager.GetString("LineNodeAdd_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string LineNodeDelete {
            get {
                return ResourceManager.GetString("LineNodeDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete line nodes. You can also use Ctrl+X, Delete, or - to delete..
        /// </summary>
        public static string LineNodeDelete_Tooltip {
            get {
                return ResourceManager.GetString("LineNodeDelete_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move.
        /// </summary>
        public static string LineNodeMove {
            get {
                return ResourceManager.GetString("LineNodeMove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position the line node along the line..
        /// </summary>
        public static string LineNodeMove_Tooltip {
            get {
                return ResourceManager.GetString("LineNodeMove_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Nodes.
        /// </summary>
        public static string LineNodes {
            get {
                return ResourceManager.GetString("LineNodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add or remove line nodes..
        /// </summary>
        public static string LineNodes_Tooltip {
            get {
                return ResourceManager.GetString("LineNodes_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Split.
        /// </summary>
        public static string LineSplit {
            get {
                return ResourceManager.GetString("LineSplit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Split the link at a point location along the link. You can also double click or select the plus sign..
        /// </summary>
        public static string LineSplit_Tooltip {
            get {
                return ResourceManager.GetString("LineSplit_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add/Remove Links.
        /// </summary>
        public static string Link_ABR {
            get {
                return ResourceManager.GetString("Link_ABR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link Labels.
        /// </summary>
        public static string LinkLabels {
            get {
                return ResourceManager.GetString("LinkLabels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Links.
        /// </summary>
        public static string Links {
            get {
                return ResourceManager.GetString("Links", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid Flowrate.
        /// </summary>
        public static string LiqFlowrate {
            get {
                return ResourceManager.GetString("LiqFlowrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid.
        /// </summary>
        public static string Liquid {
            get {
                return ResourceManager.GetString("Liquid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid Flowrate.
        /// </summary>
        public static string LiquidFlowrate {
            get {
                return ResourceManager.GetString("LiquidFlowrate", resourceCulture);
            }
        }
    }
}
