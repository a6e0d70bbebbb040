/*
 * Picks the flow path provider for a well from its wellhead's tubing configuration. For any
 * configuration other than concentric tubing or dual string, it serves the wellhead's own flow
 * paths. Both the wellhead and its flow paths are read through the data provider on each access
 * rather than being stored here.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.Concentric;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    /// <seealso cref="Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceFlowPathProvider" />
    public class SysPerformanceFlowPathProvider : ISysPerformanceFlowPathProvider
    {
        private readonly ISysPerformanceDataProvider _dataProvider;
        
        private WellHead WellHead
        {
            get { return _dataProvider.WellHead; }
        }

        private ISysPerformanceDataProvider DataProvider
        {
            get { return _dataProvider; }
        }

        public static ISysPerformanceFlowPathProvider CreateNewInstance(ISysPerformanceDataProvider dataProvider)
        {
            // Concentric tubing and dual string get their own provider types, and every other
            // TubingConfig falls back to this class.
            switch (dataProvider.WellHead.TubingConfig)
            {
                case TubingConfigType.ConcentricTubing:
                    return new ConcentricFlowPathProvider(dataProvider);
                case TubingConfigType.DualString:
                    return new DualStringFlowPathProvider(dataProvider);
                default:
                    return new SysPerformanceFlowPathProvider(dataProvider);
            }
        }

        public SysPerformanceFlowPathProvider(ISysPerformanceDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
        }

        public IEnumerable<FlowPath> FlowPaths
        {
            // This reads through to the data provider's current wellhead each time, so a changed
            // wellhead shows up in the next enumeration.
            get { return WellHead.FlowPaths; }
        }
    }
}
