// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    // Used in SystemPerformanceKeywordProvider.cs.
    internal static partial class CommonStringResources
    {
        internal const string EndOfLine = "EndOfLine";
    }

    // Used in SystemPerformanceCaseHelper.cs.
    internal static partial class InternalName
    {
        internal const string CaseIdFormat = "CaseIdFormat";
    }

    // Used in SystemPerformanceKeywordProvider.cs.
    internal static partial class ResourceStrings
    {
        internal const string AppInput_GaslifterCoverageComplete = "AppInput_GaslifterCoverageComplete";
        internal const string BypassValve = "BypassValve";
        internal const string CementTop = "CementTop";
        internal const string ConnectionPointToWellhead = "ConnectionPointToWellhead";
        internal const string DefaultKeywordValueSeparator = "DefaultKeywordValueSeparator";
        internal const string Description = "Description";
        internal const string Efficiency = "Efficiency";
        internal const string ElevationDifferenceBetweenCsgExtremitiesAndPerfoInterval = "ElevationDifferenceBetweenCsgExtremitiesAndPerfoInterval";
        internal const string ElevationDifferenceBetweenCsgExtremitiesAndWellheadConnection = "ElevationDifferenceBetweenCsgExtremitiesAndWellheadConnection";
        internal const string EnableTOCRequiredValidation = "EnableTOCRequiredValidation";
        internal const string Engine_Completed = "Engine_Completed";
        internal const string Expected_DNS_GasliftDesignOperation = "Expected_DNS_GasliftDesignOperation";
        internal const string Fluid_Density = "Fluid_Density";
        internal const string Fluidlink_ReservoirArea = "Fluidlink_ReservoirArea";
        internal const string Generate_PTProfile_Results = "Generate_PTProfile_Results";
        internal const string GetGasLiftResults_RunOperationAsync_Async_task_not_completed = "GetGasLiftResults_RunOperationAsync_Async_task_not_completed";
        internal const string Handling_cancelled_task = "Handling_cancelled_task";
        internal const string Handling_completed_task = "Handling_completed_task";
        internal const string Handling_faulted_task = "Handling_faulted_task";
        internal const string HorizontalPermeabilityXDirection = "HorizontalPermeabilityXDirection";
        internal const string HorizontalPermeabilityYDirection = "HorizontalPermeabilityYDirection";
        internal const string HydraulicFracHalf = "HydraulicFracHalf";
        internal const string HydraulicFracWidth = "HydraulicFracWidth";
        internal const string InitialFlowModel = "InitialFlowModel";
        internal const string LastDeviatedMeasurementYear = "LastDeviatedMeasurementYear";
        internal const string MessageCenterCategory_DownholeEngine = "MessageCenterCategory_DownholeEngine";
        internal const string MessageCenterCategory_GasliftDesign = "MessageCenterCategory_GasliftDesign";
        internal const string ModelRadius = "ModelRadius";
        internal const string Must_be_GasliftDesignOperation = "Must_be_GasliftDesignOperation";
        internal const string NA_Error = "NA_Error";
        internal const string No_results = "No_results";
        internal const string NumHydraulicFrac = "NumHydraulicFrac";
        internal const string NumWingCrack = "NumWingCrack";
        internal const string Phantom_CVEnabled = "Phantom_CVEnabled";
        internal const string Phantom_DesignMethod = "Phantom_DesignMethod";
        internal const string Phantom_GLDesignDepth = "Phantom_GLDesignDepth";
        internal const string Phantom_IpoTreatAsClosingPressure = "Phantom_IpoTreatAsClosingPressure";
        internal const string Phantom_KickoffPressure = "Phantom_KickoffPressure";
        internal const string Phantom_PrioritizeHighestOptimalDesignRate = "Phantom_PrioritizeHighestOptimalDesignRate";
        internal const string Phantom_ValveType = "Phantom_ValveType";
        internal const string Phantom_VpcActiveDnsWithValvesUnsupported = "Phantom_VpcActiveDnsWithValvesUnsupported";
        internal const string ProductivityIndex = "ProductivityIndex";
        internal const string RadiusOfExternalBoundary = "RadiusOfExternalBoundary";
        internal const string Running_the_engine = "Running_the_engine";
        internal const string Starting_Task = "Starting_Task";
        internal const string StimulatedReservoirVolume = "StimulatedReservoirVolume";
        internal const string Task_completed = "Task_completed";
        internal const string Task_failed = "Task_failed";
        internal const string Validation_BoundaryCondition = "Validation_BoundaryCondition";
        internal const string Validation_DesignProductionRate = "Validation_DesignProductionRate";
        internal const string Validation_ESPD_Producer = "Validation_ESPD_Producer";
        internal const string Validation_PerforationInterval = "Validation_PerforationInterval";
        internal const string Validation_Pump = "Validation_Pump";
        internal const string Validation_PumpDepth = "Validation_PumpDepth";
        internal const string Wellbore = "Wellbore";
    }
}
