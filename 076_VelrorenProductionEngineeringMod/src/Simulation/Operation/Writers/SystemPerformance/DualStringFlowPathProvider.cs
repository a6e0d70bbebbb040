/*
 * Builds the flow paths for a dual-string well by passing the data provider to a
 * SpecialPerforationSplitCalculator and reordering the paths it returns. The work happens once, in
 * the constructor, so FlowPaths is filled as soon as the object exists and is not rebuilt
 * afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using FlowDirectionType = Velroren.Production.Engineering.Model.StandardDomain.FlowDirectionType;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    public class DualStringFlowPathProvider : ISysPerformanceFlowPathProvider
    {
        public IEnumerable<FlowPath> FlowPaths => _flowPaths;

        private List<FlowPath> _flowPaths = new List<FlowPath>();

        private WellHead WellHead => BaseProvider.WellHead;

        public DualStringFlowPathProvider(ISysPerformanceDataProvider dataProvider)
        {
            BaseProvider = dataProvider;
            BoundaryConditions = dataProvider.BoundaryConditions;
            Initialize();
        }

        private IEnumerable<BoundaryPair> BoundaryConditions { get; }

        private ISysPerformanceDataProvider BaseProvider { get; }

        private void Initialize()
        {
            SpecialPerforationSplitCalculator specialPerforationSplit = new SpecialPerforationSplitCalculator(BaseProvider);

            // Sorting descending on a boolean puts every path that holds an EspFlowPathNode ahead
            // of the paths without one. OrderByDescending is a stable sort, so within each group
            // the calculator's order is kept.
            _flowPaths = new List<FlowPath>(specialPerforationSplit.FlowPaths.OrderByDescending(f => f.OfType<EspFlowPathNode>().Any()));
        }
    }
}
