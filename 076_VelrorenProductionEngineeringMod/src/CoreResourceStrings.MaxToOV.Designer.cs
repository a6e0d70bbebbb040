namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreResourceStrings
    {
        /// <summary>
        ///   Looks up a localized string similar to Max. Mean Velocity.
        /// </summary>
        public static string MaxMeanVelocity
        {
            get
            {
                return ResourceManager.GetString("MaxMeanVelocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max. Pressure.
        /// </summary>
        public static string MaxPressure
        {
            get
            {
                return ResourceManager.GetString("MaxPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max. Ratio (Critical/Actual).
        /// </summary>
        public static string MaxRatioCritical
        {
            get
            {
                return ResourceManager.GetString("MaxRatioCritical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Host not found: {0}.
        /// </summary>
        public static string MdbImporterrHostNotFound
        {
            get
            {
                return ResourceManager.GetString("MdbImporterrHostNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mean Velocity.
        /// </summary>
        public static string MeanVelocity
        {
            get
            {
                return ResourceManager.GetString("MeanVelocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while executing the operation. Please try again..
        /// </summary>
        public static string Message_EngineBusy
        {
            get
            {
                return ResourceManager.GetString("Message_EngineBusy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no source system defined for the input line..
        /// </summary>
        public static string Message_OperationNotSet
        {
            get
            {
                return ResourceManager.GetString("Message_OperationNotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to min.
        /// </summary>
        public static string Min_Abbrevation
        {
            get
            {
                return ResourceManager.GetString("Min_Abbrevation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Flowing Pressure.
        /// </summary>
        public static string MinimumFlowingPressure
        {
            get
            {
                return ResourceManager.GetString("MinimumFlowingPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing conditions for {0} in {1}.
        /// </summary>
        public static string MissingCondition
        {
            get
            {
                return ResourceManager.GetString("MissingCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model.
        /// </summary>
        public static string Model
        {
            get
            {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model Import Warning.
        /// </summary>
        public static string ModelImportWarning
        {
            get
            {
                return ResourceManager.GetString("ModelImportWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flow Correlation.
        /// </summary>
        public static string ModelItemType_FlowCorrelation_SN
        {
            get
            {
                return ResourceManager.GetString("ModelItemType_FlowCorrelation_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nodal Point.
        /// </summary>
        public static string ModelItemType_NodalPoint_SN
        {
            get
            {
                return ResourceManager.GetString("ModelItemType_NodalPoint_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motor Current.
        /// </summary>
        public static string MotorCurrent
        {
            get
            {
                return ResourceManager.GetString("MotorCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motor Efficiency.
        /// </summary>
        public static string MotorEfficiency
        {
            get
            {
                return ResourceManager.GetString("MotorEfficiency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motor Load.
        /// </summary>
        public static string MotorLoad
        {
            get
            {
                return ResourceManager.GetString("MotorLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motor Power Factor.
        /// </summary>
        public static string MotorPowerFactor
        {
            get
            {
                return ResourceManager.GetString("MotorPowerFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motor Voltage.
        /// </summary>
        public static string MotorVoltage
        {
            get
            {
                return ResourceManager.GetString("MotorVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MPIExec not found.
        /// </summary>
        public static string MPIExecNotFound
        {
            get
            {
                return ResourceManager.GetString("MPIExecNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The properties {1} of component {0} are lost in the conversion to Multiflash..
        /// </summary>
        public static string MultiflashComponent_DataLoss
        {
            get
            {
                return ResourceManager.GetString("MultiflashComponent_DataLoss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiflash Release License Failure. Please restart the simulator..
        /// </summary>
        public static string MultiflashReleaseLicenseFailure
        {
            get
            {
                return ResourceManager.GetString("MultiflashReleaseLicenseFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple Pointing.
        /// </summary>
        public static string MultiPointingWarning
        {
            get
            {
                return ResourceManager.GetString("MultiPointingWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N2 Contaminants.
        /// </summary>
        public static string N2Contaminants
        {
            get
            {
                return ResourceManager.GetString("N2Contaminants", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Name
        {
            get
            {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} copy {1}.
        /// </summary>
        public static string NetworkEditorCopyEquipement
        {
            get
            {
                return ResourceManager.GetString("NetworkEditorCopyEquipement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} copy.
        /// </summary>
        public static string NetworkEditorCopyEquipementFirst
        {
            get
            {
                return ResourceManager.GetString("NetworkEditorCopyEquipementFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} {1}.
        /// </summary>
        public static string NetworkEditorInsertEquipement
        {
            get
            {
                return ResourceManager.GetString("NetworkEditorInsertEquipement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start New Workspace.
        /// </summary>
        public static string NewWorkspace
        {
            get
            {
                return ResourceManager.GetString("NewWorkspace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Flow Path in the Network. PIPESIM cannot solve this case.
        /// </summary>
        public static string NoFlowPathFound
        {
            get
            {
                return ResourceManager.GetString("NoFlowPathFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No profile for {0}.
        /// </summary>
        public static string NoProfileData
        {
            get
            {
                return ResourceManager.GetString("NoProfileData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are multiple matches for the selected items in the library: the {0} components {1} all map to {3} in {2}..
        /// </summary>
        public static string NoUniqueMapping_Message
        {
            get
            {
                return ResourceManager.GetString("NoUniqueMapping_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Result Objects Are Null.
        /// </summary>
        public static string NullResultObject
        {
            get
            {
                return ResourceManager.GetString("NullResultObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hydraulic Frac Number.
        /// </summary>
        public static string NumHydraulicFrac
        {
            get
            {
                return ResourceManager.GetString("NumHydraulicFrac", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Holdup.
        /// </summary>
        public static string OilHoldup
        {
            get
            {
                return ResourceManager.GetString("OilHoldup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Sg.
        /// </summary>
        public static string OilSG
        {
            get
            {
                return ResourceManager.GetString("OilSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please link both well pumps and riser/flowline pumps to melteto pump model..
        /// </summary>
        public static string MelteToPumpModel
        {
            get
            {
                return ResourceManager.GetString("MelteToPumpModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opening Area.
        /// </summary>
        public static string OpeningArea
        {
            get
            {
                return ResourceManager.GetString("OpeningArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opening Model.
        /// </summary>
        public static string OpeningModel
        {
            get
            {
                return ResourceManager.GetString("OpeningModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation Cancelled.
        /// </summary>
        public static string OperationCancelled
        {
            get
            {
                return ResourceManager.GetString("OperationCancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ok.
        /// </summary>
        public static string OperationStatus_All_Fine
        {
            get
            {
                return ResourceManager.GetString("OperationStatus_All_Fine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas flowrate is not set..
        /// </summary>
        public static string OperationStatus_Gas_flowrate_Is_Not_Set
        {
            get
            {
                return ResourceManager.GetString("OperationStatus_Gas_flowrate_Is_Not_Set", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inlet pressure is not set..
        /// </summary>
        public static string OperationStatus_Inlet_Pressure_Is_Not_Set
        {
            get
            {
                return ResourceManager.GetString("OperationStatus_Inlet_Pressure_Is_Not_Set", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This operation is not possible..
        /// </summary>
        public static string OperationStatus_Invalid_Operation
        {
            get
            {
                return ResourceManager.GetString("OperationStatus_Invalid_Operation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid (oil/water) flowrate is not set..
        /// </summary>
        public static string OperationStatus_Liquid_flowrate_Is_Not_Set
        {
            get
            {
                return ResourceManager.GetString("OperationStatus_Liquid_flowrate_Is_Not_Set", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass flowrate is not set..
        /// </summary>
        public static string OperationStatus_Mass_flowrate_Is_Not_Set
        {
            get
            {
                return ResourceManager.GetString("OperationStatus_Mass_flowrate_Is_Not_Set", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outlet pressure is not set..
        /// </summary>
        public static string OperationStatus_Outlet_Pressure_Is_Not_Set
        {
            get
            {
                return ResourceManager.GetString("OperationStatus_Outlet_Pressure_Is_Not_Set", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Producer for given operation can not be found..
        /// </summary>
        public static string OperationStatus_Producer_Is_Not_Specified
        {
            get
            {
                return ResourceManager.GetString("OperationStatus_Producer_Is_Not_Specified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In order to add a Constraint you have to configure at least one Control Variable..
        /// </summary>
        public static string OptimizerAtLeastOneControlVariableMessage
        {
            get
            {
                return ResourceManager.GetString("OptimizerAtLeastOneControlVariableMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choke Size.
        /// </summary>
        public static string OptimizerInitialChokeSize
        {
            get
            {
                return ResourceManager.GetString("OptimizerInitialChokeSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial Choke Size.
        /// </summary>
        public static string OptimizerInitialChokeSizeTooltip
        {
            get
            {
                return ResourceManager.GetString("OptimizerInitialChokeSizeTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ESP Frequency.
        /// </summary>
        public static string OptimizerInitialESP_Frequency
        {
            get
            {
                return ResourceManager.GetString("OptimizerInitialESP_Frequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial ESP Frequency.
        /// </summary>
        public static string OptimizerInitialESP_FrequencyTooltip
        {
            get
            {
                return ResourceManager.GetString("OptimizerInitialESP_FrequencyTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injection Gas Rate.
        /// </summary>
        public static string OptimizerInitialInjectionGas
        {
            get
            {
                return ResourceManager.GetString("OptimizerInitialInjectionGas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Initial Injection Gas.
        /// </summary>
        public static string OptimizerInitialInjectionGasTooltip
        {
            get
            {
                return ResourceManager.GetString("OptimizerInitialInjectionGasTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PCP Speed.
        /// </summary>
        public static string OptimizerInitialPCP_Speed
        {
            get
            {
                return ResourceManager.GetString("OptimizerInitialPCP_Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial PCP Speed.
        /// </summary>
        public static string OptimizerInitialPCP_SpeedTooltip
        {
            get
            {
                return ResourceManager.GetString("OptimizerInitialPCP_SpeedTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At least two wells must be controlled by {0}..
        /// </summary>
        public static string OptimizerMinimumTwoControlledWellsMessage
        {
            get
            {
                return ResourceManager.GetString("OptimizerMinimumTwoControlledWellsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Q.
        /// </summary>
        public static string OutletFlowrate_Abbreviation
        {
            get
            {
                return ResourceManager.GetString("OutletFlowrate_Abbreviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outlet Pressure.
        /// </summary>
        public static string OutletPressure
        {
            get
            {
                return ResourceManager.GetString("OutletPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outlet Output Pressure.
        /// </summary>
        public static string OutletPressureDerivativeOfFlowrate
        {
            get
            {
                return ResourceManager.GetString("OutletPressureDerivativeOfFlowrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Gas Flowrate.
        /// </summary>
        public static string OutputGasFlowrate
        {
            get
            {
                return ResourceManager.GetString("OutputGasFlowrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Liquid Flowrate.
        /// </summary>
        public static string OutputLiquidFlowrate
        {
            get
            {
                return ResourceManager.GetString("OutputLiquidFlowrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Oil Flowrate.
        /// </summary>
        public static string OutputOilFlowrate
        {
            get
            {
                return ResourceManager.GetString("OutputOilFlowrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Pressure.
        /// </summary>
        public static string OutputPressure
        {
            get
            {
                return ResourceManager.GetString("OutputPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Total Mass Flowrate.
        /// </summary>
        public static string OutputTotalMassFlowrate
        {
            get
            {
                return ResourceManager.GetString("OutputTotalMassFlowrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Water Flowrate.
        /// </summary>
        public static string OutputWaterFlowrate
        {
            get
            {
                return ResourceManager.GetString("OutputWaterFlowrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slug Frequency (1 in 10).
        /// </summary>
        public static string OV_1_in_10_Slug_Frequency
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_10_Slug_Frequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1/Tns.
        /// </summary>
        public static string OV_1_in_10_Slug_Frequency_SN
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_10_Slug_Frequency_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slug Length (1 in 10).
        /// </summary>
        public static string OV_1_in_10_Slug_Length
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_10_Slug_Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lns/10.
        /// </summary>
        public static string OV_1_in_10_Slug_Length_SN
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_10_Slug_Length_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slug Volume (1 in 10).
        /// </summary>
        public static string OV_1_in_10_Slug_Volume
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_10_Slug_Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vns/10.
        /// </summary>
        public static string OV_1_in_10_Slug_Volume_SN
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_10_Slug_Volume_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slug Frequency (1 in 100).
        /// </summary>
        public static string OV_1_in_100_Slug_Frequency
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_100_Slug_Frequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1/Tns100.
        /// </summary>
        public static string OV_1_in_100_Slug_Frequency_SN
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_100_Slug_Frequency_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slug Length (1 in 100).
        /// </summary>
        public static string OV_1_in_100_Slug_Length
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_100_Slug_Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lns100.
        /// </summary>
        public static string OV_1_in_100_Slug_Length_SN
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_100_Slug_Length_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slug Volume (1 in 100).
        /// </summary>
        public static string OV_1_in_100_Slug_Volume
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_100_Slug_Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vns100.
        /// </summary>
        public static string OV_1_in_100_Slug_Volume_SN
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_100_Slug_Volume_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slug Frequency (1 in 1000).
        /// </summary>
        public static string OV_1_in_1000_Slug_Frequency
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_1000_Slug_Frequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1/Tns1000.
        /// </summary>
        public static string OV_1_in_1000_Slug_Frequency_SN
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_1000_Slug_Frequency_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slug Length (1 in 1000).
        /// </summary>
        public static string OV_1_in_1000_Slug_Length
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_1000_Slug_Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lns1000.
        /// </summary>
        public static string OV_1_in_1000_Slug_Length_SN
        {
            get
            {
                return ResourceManager.GetString("OV_1_in_1000_Slug_Length_SN", resourceCulture);
            }
        }
    }
}
