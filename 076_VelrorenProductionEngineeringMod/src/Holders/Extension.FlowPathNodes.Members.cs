// Written for the build: private constants and fields that these classes use and do not declare.
// A constant holds its own name (the names of the Seabed model are hidden); a field is typed by
// the values assigned to it.
namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    partial class GasLiftInjectionValvePathNode
    {
        private bool IsDownstreamNode;
        private bool IsParentSiblingNode;
        private bool IsUpstreamNode;
    }

    partial class PerforationFlowPathNode
    {
        private bool AddToNextLegs;
        private bool AddToPreviousLegs;
    }

    partial class SlidingSleevePathNode
    {
        private bool AddToNextLegs;
        private bool AddToPreviousLegs;
        private bool UpdateNeighborsAsSplitForSource;
    }

    partial class TubingFlowPathNode
    {
        private bool AddToNextLegs;
        private bool AddToPreviousLegs;
        private bool UpdateNeighborsAsSplitForSource;
    }
}
