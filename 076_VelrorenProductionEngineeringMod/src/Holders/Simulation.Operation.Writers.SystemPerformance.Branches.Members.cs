// Written for the build: private constants and fields that these classes use and do not declare.
// A constant holds its own name (the names of the Seabed model are hidden); a field is typed by
// the values assigned to it.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    partial class BspPerfNodeBranch
    {
        private const string flowPath = "flowPath";
    }

    partial class ChokeGlvPerforationBranch
    {
        private const string flowPath = "flowPath";
    }

    partial class DistPerfSegmentBranch
    {
        private const string FromLabel = "FromLabel";
        private const string ToLabel = "ToLabel";
        private const string flowPath = "flowPath";
    }

    partial class EspSeparatorBranch
    {
        private const string FromLabel = "FromLabel";
        private const string ToLabel = "ToLabel";
    }

    partial class GasLiftValveToGasLiftValveBranch
    {
        private const string FromLabel = "FromLabel";
        private bool HasCircularDependencyOnOtherBranches;
        private const string ToLabel = "ToLabel";
    }

    partial class SlidingSleeveToSlidingSleeveBranch
    {
        private const string FromLabel = "FromLabel";
        private const string NotAcceptedForFlowPath = "NotAcceptedForFlowPath";
        private const string ToLabel = "ToLabel";
        private const string flowPath = "flowPath";
    }

    partial class StandardSinglePipeBranch
    {
        private const string FromLabel = "FromLabel";
        private const string NotAcceptedForFlowPath = "NotAcceptedForFlowPath";
        private const string ToLabel = "ToLabel";
        private const string flowPath = "flowPath";
    }

    partial class StreamBranch
    {
        private string BranchName;
        private global::Velroren.Production.Engineering.Model.StandardDomain.CheckValveOptions CheckValveSettings;
        private const string FromLabel = "FromLabel";
        private const string ToLabel = "ToLabel";
    }

    partial class TailPipeBranchInfo
    {
        private bool HasCircularDependencyOnOtherBranches;
    }

    partial class ToolstringTailPipeBranch
    {
        private const string NotAcceptedForFlowPath = "NotAcceptedForFlowPath";
        private const string flowPath = "flowPath";
    }

    partial class TubingFlowingUnitBranch
    {
        private const string flowPath = "flowPath";
    }

    partial class TubingToTailPipeBranch
    {
        private const string NotAcceptedForFlowPath = "NotAcceptedForFlowPath";
        private const string flowPath = "flowPath";
    }

    partial class bafcsq_um6ck_e3e0g927b7i4zc7tw27fqod2bf
    {
        private const string flowPath = "flowPath";
    }

    partial class d30qu048mqwp8yn2c88dc40flqm02rb1yk17h2hyab1b3pz2
    {
        private const string flowPath = "flowPath";
    }
}
