/*
 * Supplies the correlation lines for a data comparison operation on top of the shared
 * flow-correlation writer. It writes vertical and horizontal friction and holdup factors as bare
 * numbers, one pair per line. A third line holds the single-phase correlation as a quoted name,
 * produced by the base class converter. Each line ends with a newline.
 */
using System.Collections.Generic;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal class DataComparisonOperationScriptBasedSourceWriter : FlowCorrelationWriter<DataComparisonOperation>
    {
        public DataComparisonOperationScriptBasedSourceWriter(DataComparisonOperation operation, IReadOnlyDictionary<string, string> mainCodeItems) : base(operation, mainCodeItems, false)
        {
        }

        protected override string GenerateCorrelationLines(FlowCorrelation flowCorr)
        {
            var flowCorrSb = new StringBuilder();
            // Friction and holdup factors are written unquoted as numbers, and the two pairs
            // differ only in their prefix.
            flowCorrSb.AppendFormat(@" ""vertical_friction_factor"":{0}, ""vertical_holdup_factor"":{1}", flowCorr.VerticalFlowCorrelation.FrictionFactor, flowCorr.VerticalFlowCorrelation.HoldupFactor);
            flowCorrSb.AppendLine();
            flowCorrSb.AppendFormat(@" ""horizontal_friction_factor"":{0}, ""horizontal_holdup_factor"":{1}", flowCorr.HorizontalFlowCorrelation.FrictionFactor, flowCorr.HorizontalFlowCorrelation.HoldupFactor);
            flowCorrSb.AppendLine();
            flowCorrSb.AppendFormat(@" ""single_phase_flow_correlation"":""{0}""", SingleFlowCorrelationConverter(flowCorr.SinglePhaseFlowCorrelation));
            flowCorrSb.AppendLine();
            return flowCorrSb.ToString();
        }
    }
}
