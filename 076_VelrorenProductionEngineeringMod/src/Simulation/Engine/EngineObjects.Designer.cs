#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BranchData", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class BranchData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private BranchResult BranchResultField;
        
        private int[] EquipmentNameIndexesField;
        
        private string[] EquipmentNamesField;
        
        private string[] EquipmentTypesField;
        
        private int IndexField;
        
        private fman_stream_type InletStreamField;
        
        private string NameField;
        
        private int NumberOfEquipmentsField;
        
        private fman_stream_type OutletStreamField;
        
        private string[] ProfileSegmentNamesField;
        
        private ProfileData[] ProfilesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public BranchResult BranchResult {
            get {
                return this.BranchResultField;
            }
            set {
                this.BranchResultField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int[] EquipmentNameIndexes {
            get {
                return this.EquipmentNameIndexesField;
            }
            set {
                this.EquipmentNameIndexesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] EquipmentNames {
            get {
                return this.EquipmentNamesField;
            }
            set {
                this.EquipmentNamesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] EquipmentTypes {
            get {
                return this.EquipmentTypesField;
            }
            set {
                this.EquipmentTypesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Index {
            get {
                return this.IndexField;
            }
            set {
                this.IndexField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public fman_stream_type InletStream {
            get {
                return this.InletStreamField;
            }
            set {
                this.InletStreamField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfEquipments {
            get {
                return this.NumberOfEquipmentsField;
            }
            set {
                this.NumberOfEquipmentsField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public fman_stream_type OutletStream {
            get {
                return this.OutletStreamField;
            }
            set {
                this.OutletStreamField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] ProfileSegmentNames {
            get {
                return this.ProfileSegmentNamesField;
            }
            set {
                this.ProfileSegmentNamesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ProfileData[] Profiles {
            get {
                return this.ProfilesField;
            }
            set {
                this.ProfilesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FCMatchingDataRow", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class FCMatchingDataRow : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string NameField;
        
        private int CaseIndexField;
        
        private double RMSTemperatureField;
        
        private double RMSPressureField;
        
        private double RMSHoldupField;
        
        private double RMSTotalField;
        
        private double UFactorField;
        
        private double VerticalFrictionField;
        
        private double VerticalHoldupField;
        
        private double HorizontalFrictionField;
        
        private double HorizontalHoldupField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CaseIndex {
            get {
                return this.CaseIndexField;
            }
            set {
                this.CaseIndexField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double RMSTemperature {
            get {
                return this.RMSTemperatureField;
            }
            set {
                this.RMSTemperatureField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double RMSPressure {
            get {
                return this.RMSPressureField;
            }
            set {
                this.RMSPressureField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double RMSHoldup {
            get {
                return this.RMSHoldupField;
            }
            set {
                this.RMSHoldupField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double RMSTotal {
            get {
                return this.RMSTotalField;
            }
            set {
                this.RMSTotalField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double UFactor {
            get {
                return this.UFactorField;
            }
            set {
                this.UFactorField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double VerticalFriction {
            get {
                return this.VerticalFrictionField;
            }
            set {
                this.VerticalFrictionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double VerticalHoldup {
            get {
                return this.VerticalHoldupField;
            }
            set {
                this.VerticalHoldupField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double HorizontalFriction {
            get {
                return this.HorizontalFrictionField;
            }
            set {
                this.HorizontalFrictionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double HorizontalHoldup {
            get {
                return this.HorizontalHoldupField;
            }
            set {
                this.HorizontalHoldupField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BranchResult", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class BranchResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private double AsphaltSubCoolMaxField;
        
        private double CorrosionRateMaxField;
        
        private double ErosionRateMaxField;
        
        private double ErosionVelocityInField;
        
        private double ErosionVelocityMaxField;
        
        private double ErosionVelocityOutField;
        
        private double ErosionVelocityRatioInField;
        
        private double ErosionVelocityRatioMaxField;
        
        private double ErosionVelocityRatioOutField;
        
        private int FlowDirectionField;
        
        private double FlowingGasHoldupField;
        
        private double FluidVelocityInField;
        
        private double FluidVelocityMaxField;
        
        private double FluidVelocityOutField;
        
        private double GasVelocityInField;
        
        private double GasVelocityMaxField;
        
        private double GasVelocityOutField;
        
        private double HydrateSubCoolMaxField;
        
        private double LiquidHoldupField;
        
        private double LiquidVelocityInField;
        
        private double LiquidVelocityMaxField;
        
        private double LiquidVelocityOutField;
        
        private double MeanVelocityMaxField;
        
        private double OilHoldupField;
        
        private double PressureMaxField;
        
        private int StabilityField;
        
        private int StatusField;
        
        private double StockGasHoldupField;
        
        private double TotalVolumeField;
        
        private double WaterHoldupField;
        
        private double WaxSubCoolMaxField;
        
        private SystemResults BranchSystemResultsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double AsphaltSubCoolMax {
            get {
                return this.AsphaltSubCoolMaxField;
            }
            set {
                this.AsphaltSubCoolMaxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double CorrosionRateMax {
            get {
                return this.CorrosionRateMaxField;
            }
            set {
                this.CorrosionRateMaxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ErosionRateMax {
            get {
                return this.ErosionRateMaxField;
            }
            set {
                this.ErosionRateMaxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ErosionVelocityIn {
            get {
                return this.ErosionVelocityInField;
            }
            set {
                this.ErosionVelocityInField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ErosionVelocityMax {
            get {
                return this.ErosionVelocityMaxField;
            }
            set {
                this.ErosionVelocityMaxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ErosionVelocityOut {
            get {
                return this.ErosionVelocityOutField;
            }
            set {
                this.ErosionVelocityOutField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ErosionVelocityRatioIn {
            get {
                return this.ErosionVelocityRatioInField;
            }
            set {
                this.ErosionVelocityRatioInField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ErosionVelocityRatioMax {
            get {
                return this.ErosionVelocityRatioMaxField;
            }
            set {
                this.ErosionVelocityRatioMaxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ErosionVelocityRatioOut {
            get {
                return this.ErosionVelocityRatioOutField;
            }
            set {
                this.ErosionVelocityRatioOutField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FlowDirection {
            get {
                return this.FlowDirectionField;
            }
            set {
                this.FlowDirectionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowingGasHoldup {
            get {
                return this.FlowingGasHoldupField;
            }
            set {
                this.FlowingGasHoldupField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double FluidVelocityIn {
            get {
                return this.FluidVelocityInField;
            }
            set {
                this.FluidVelocityInField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double FluidVelocityMax {
            get {
                return this.FluidVelocityMaxField;
            }
            set {
                this.FluidVelocityMaxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double FluidVelocityOut {
            get {
                return this.FluidVelocityOutField;
            }
            set {
                this.FluidVelocityOutField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double GasVelocityIn {
            get {
                return this.GasVelocityInField;
            }
            set {
                this.GasVelocityInField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double GasVelocityMax {
            get {
                return this.GasVelocityMaxField;
            }
            set {
                this.GasVelocityMaxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double GasVelocityOut {
            get {
                return this.GasVelocityOutField;
            }
            set {
                this.GasVelocityOutField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double HydrateSubCoolMax {
            get {
                return this.HydrateSubCoolMaxField;
            }
            set {
                this.HydrateSubCoolMaxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidHoldup {
            get {
                return this.LiquidHoldupField;
            }
            set {
                this.LiquidHoldupField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidVelocityIn {
            get {
                return this.LiquidVelocityInField;
            }
            set {
                this.LiquidVelocityInField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidVelocityMax {
            get {
                return this.LiquidVelocityMaxField;
            }
            set {
                this.LiquidVelocityMaxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidVelocityOut {
            get {
                return this.LiquidVelocityOutField;
            }
            set {
                this.LiquidVelocityOutField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double MeanVelocityMax {
            get {
                return this.MeanVelocityMaxField;
            }
            set {
                this.MeanVelocityMaxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double OilHoldup {
            get {
                return this.OilHoldupField;
            }
            set {
                this.OilHoldupField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double PressureMax {
            get {
                return this.PressureMaxField;
            }
            set {
                this.PressureMaxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Stability {
            get {
                return this.StabilityField;
            }
            set {
                this.StabilityField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double StockGasHoldup {
            get {
                return this.StockGasHoldupField;
            }
            set {
                this.StockGasHoldupField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double TotalVolume {
            get {
                return this.TotalVolumeField;
            }
            set {
                this.TotalVolumeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterHoldup {
            get {
                return this.WaterHoldupField;
            }
            set {
                this.WaterHoldupField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double WaxSubCoolMax {
            get {
                return this.WaxSubCoolMaxField;
            }
            set {
                this.WaxSubCoolMaxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public SystemResults BranchSystemResults {
            get {
                return this.BranchSystemResultsField;
            }
            set {
                this.BranchSystemResultsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProfileData", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class ProfileData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private double[] DataField;
        
        private string EngineUnitField;
        
        private string NameField;
        
        private int UnitClassField;
        
        private bool IsUserDefinedField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double[] Data {
            get {
                return this.DataField;
            }
            set {
                this.DataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EngineUnit {
            get {
                return this.EngineUnitField;
            }
            set {
                this.EngineUnitField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UnitClass {
            get {
                return this.UnitClassField;
            }
            set {
                this.UnitClassField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUserDefined {
            get {
                return this.IsUserDefinedField;
            }
            set {
                this.IsUserDefinedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NodeData", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class NodeData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string NameField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaseInfo", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class CaseInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string[] CaseGroupNamesField;
        
        private string[] CaseNameField;
        
        private int[] CaseStatusField;
        
        private int NumberOfCaseGroupsField;
        
        private int NumberOfCaseMembersField;
        
        private int[] NumberOfCasesInGroupField;
        
        private int NumberOfEquipmentsField;
        
        private SystemResults[] SystemDataField;
        
        private int TotalCasesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] CaseGroupNames {
            get {
                return this.CaseGroupNamesField;
            }
            set {
                this.CaseGroupNamesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] CaseName {
            get {
                return this.CaseNameField;
            }
            set {
                this.CaseNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int[] CaseStatus {
            get {
                return this.CaseStatusField;
            }
            set {
                this.CaseStatusField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfCaseGroups {
            get {
                return this.NumberOfCaseGroupsField;
            }
            set {
                this.NumberOfCaseGroupsField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfCaseMembers {
            get {
                return this.NumberOfCaseMembersField;
            }
            set {
                this.NumberOfCaseMembersField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int[] NumberOfCasesInGroup {
            get {
                return this.NumberOfCasesInGroupField;
            }
            set {
                this.NumberOfCasesInGroupField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfEquipments {
            get {
                return this.NumberOfEquipmentsField;
            }
            set {
                this.NumberOfEquipmentsField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public SystemResults[] SystemData {
            get {
                return this.SystemDataField;
            }
            set {
                this.SystemDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCases {
            get {
                return this.TotalCasesField;
            }
            set {
                this.TotalCasesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemResults", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class SystemResults : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int CaseGroupIdField;
        
        private int CaseIdField;
        
        private VariableResults[] ResultsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CaseGroupId {
            get {
                return this.CaseGroupIdField;
            }
            set {
                this.CaseGroupIdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CaseId {
            get {
                return this.CaseIdField;
            }
            set {
                this.CaseIdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public VariableResults[] Results {
            get {
                return this.ResultsField;
            }
            set {
                this.ResultsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="VariableResults", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class VariableResults : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private double DataField;
        
        private string EngineUnitField;
        
        private string NameField;
        
        private int UnitClassField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Data {
            get {
                return this.DataField;
            }
            set {
                this.DataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EngineUnit {
            get {
                return this.EngineUnitField;
            }
            set {
                this.EngineUnitField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UnitClass {
            get {
                return this.UnitClassField;
            }
            set {
                this.UnitClassField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupInfo", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class GroupInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string[] CaseGroupNamesField;
        
        private int NumberOfCaseGroupsField;
        
        private int NumberOfCaseMembersField;
        
        private SystemResults[] SystemDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] CaseGroupNames {
            get {
                return this.CaseGroupNamesField;
            }
            set {
                this.CaseGroupNamesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfCaseGroups {
            get {
                return this.NumberOfCaseGroupsField;
            }
            set {
                this.NumberOfCaseGroupsField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfCaseMembers {
            get {
                return this.NumberOfCaseMembersField;
            }
            set {
                this.NumberOfCaseMembersField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public SystemResults[] SystemData {
            get {
                return this.SystemDataField;
            }
            set {
                this.SystemDataField = value;
            }
        }
    }
}

#pragma warning restore 1591
