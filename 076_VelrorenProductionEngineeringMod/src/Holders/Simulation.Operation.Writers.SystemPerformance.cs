// Written for the build: the constant holders that the system-performance writer files
// name and that exist nowhere. Each constant is a name (of an engine keyword, a node label, a
// separator or a message) whose real value is not in the files; it stands here as its own member
// name, as the other holders do.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    // Used in BoundaryLine/BoundaryLine.cs.
    internal static class EclipseConstants
    {
        internal const string FLOWRATE_MAINCODE = "FLOWRATE_MAINCODE";
        internal const string GASRATE = "GASRATE";
        internal const string INFLOW = "INFLOW";
        internal const string LIQUIDRATE = "LIQUIDRATE";
        internal const string MASSRATE = "MASSRATE";
        internal const string OUTFLOW = "OUTFLOW";
        internal const string PRESSURE = "PRESSURE";
        internal const string PRESSURE_MAINCODE = "PRESSURE_MAINCODE";
        internal const string TEMPERATURE = "TEMPERATURE";
        internal const string TEMPERATURE_MAINCODE = "TEMPERATURE_MAINCODE";
    }

    // Used in TubingJunctionHelper.cs: the labels of the junction nodes.
    internal static class Key
    {
        internal const string Bottom_Inner = "Bottom_Inner";
        internal const string Bottom_Long = "Bottom_Long";
        internal const string Bottom_Outer = "Bottom_Outer";
        internal const string Bottom_Short = "Bottom_Short";
        internal const string DsJunctionSufix = "DsJunctionSufix";
        internal const string EspSeparatorNode = "EspSeparatorNode";
        internal const string TubingBottom = "TubingBottom";
        internal const string UsJunctionSufix = "UsJunctionSufix";
    }

    // Used in JunctionMapper.cs, DualFlowBranchHelper.cs, DistPerfSegmentBranch.cs: messages.
    internal static class Language
    {
        internal const string AdaptiveNetwork_CreateHint_NextStepNR23_OperationError_DataError_PerforationInPacker_DualCompletionMessage = "AdaptiveNetwork_CreateHint_NextStepNR23_OperationError_DataError_PerforationInPacker_DualCompletionMessage";
        internal const string BRANCH_NAME_TO_SEPARATOR = "BRANCH_NAME_TO_SEPARATOR";
        internal const string DualFlow_BoundaryPairIsNull_DataError = "DualFlow_BoundaryPairIsNull_DataError";
        internal const string MISSING_LONG_SHORT_INFO = "MISSING_LONG_SHORT_INFO";
        internal const string UNEXPECTED_ERROR = "UNEXPECTED_ERROR";
        internal const string BoundaryPairPerforationNodeIsNull = "BoundaryPairPerforationNodeIsNull";
        internal const string FlowControlValveIsNull = "FlowControlValveIsNull";
        internal const string FlowPathNodeCorrespondantPerforationNotFound = "FlowPathNodeCorrespondantPerforationNotFound";
        internal const string GasLiftInjectionIsNull = "GasLiftInjectionIsNull";
        internal const string NodeIsInNoSubString = "NodeIsInNoSubString";
        internal const string invalid_perf_node_file_corrupted = "invalid_perf_node_file_corrupted";
        internal const string FrictionCalculation = "FrictionCalculation";
        internal const string PerforationGotNoBoundary = "PerforationGotNoBoundary";
    }

    // Used in PerforationBranch.cs.
    internal static class DataConvertConstants
    {
        internal const string Temperature = "Temperature";
    }

    // Used in PerforationBranch.cs: the tag of the global temperature keyword.
    internal static class NetTopTags
    {
        internal const string GLOBAL = "GLOBAL";
    }

    // Used in PerforationBranch.cs (NetTopTags.GLOBAL.egau(id)): a hidden-string helper under
    // another name (as HiddenStrings.cs); it decodes nothing and hands back the text it got.
    internal static class HiddenTextExtensions
    {
        internal static string egau(this string text, int id) => text;
    }

    // Used in AdvancedWellBranchCollection.cs: the type of the data registered for a branch.
    internal static class BranchTypes
    {
        internal const string Profile = "Profile";
    }

    // Used in BranchCreatorsHelper.cs, PerforationBranch.cs and the branches that name themselves.
    internal static class SPConstants
    {
        internal const string NodeNameDelimiter = "NodeNameDelimiter";
        internal const string BranchConnectionCharacter = "BranchConnectionCharacter";
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    // Used in PerforationBranch.cs (as KeywordTags): the tags of the layer fluid line.
    internal static partial class EngineKeywordTags
    {
        internal const string FLUID_GROUP = "FLUID_GROUP";
        internal const string NAME = "NAME";
        internal const string TEMPERATURE = "TEMPERATURE";
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    // Used in StreamBranch.cs (as EngineKeyWord).
    internal static partial class EngineKeyword
    {
        internal const string SLASH_OPTS = "SLASH_OPTS";
    }
}

namespace JetBrains.Annotations
{
    // Used in JunctionMapper.cs: a hidden-string helper under another name (as HiddenStrings.cs);
    // it decodes nothing and hands back the text it got.
    internal static class KeepMe
    {
        internal static string FormatString(string text) => text;
    }
}
