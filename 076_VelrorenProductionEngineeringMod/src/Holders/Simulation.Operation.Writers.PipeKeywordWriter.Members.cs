// Written for the build: private constants and fields that these classes use and do not declare.
// A constant holds its own name (the names of the Seabed model are hidden); a field is typed by
// the values assigned to it.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PipeKeywordWriter
{
    partial class ConcentricPipeKeywordInfo
    {
        private global::Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.TubularFlowType FlowType;
    }

    partial class DualStringPipeKeywordInfo
    {
        private global::Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.TubularFlowType FlowType;
        private const string LineSeparator = "LineSeparator";
    }
}
