/*
 * Pipe keyword data for concentric completions. It hands flow-type calculation to a
 * ConcentricFlowTypeCalculator built over this same instance, then copies the result back into
 * FlowType.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PipeKeywordWriter
{
    public partial class ConcentricPipeKeywordInfo : PipeKeywordInfo
    {
        public ConcentricPipeKeywordInfo(IWellTubingInfo tubingInfo, FlowPathNode firstNode, FlowPathNode secondNode, IEnumerable<TubingSection> casingSections, IEnumerable<TubingSection> tubingSections, IReadOnlyDictionary<string, string> mainCodeItems) : base(tubingInfo,
            firstNode, secondNode, casingSections, tubingSections, mainCodeItems)
        {
            FlowTypeCalculator = new ConcentricFlowTypeCalculator(this);
        }

        public override void CalculateFlowType()
        {
            FlowTypeCalculator.CalculateFlowType();
            // FlowType is updated only here, after the calculator has run.
            FlowType = FlowTypeCalculator.FlowType;
        }
    }
}
