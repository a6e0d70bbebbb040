/*
 * Builds the tooltip contents for a data comparison calibration's "update back to model" action.
 * The override fills a list of string caption/value pairs by passing one shared list through four
 * base-class append helpers: flow correlation, swap angle, heat transfer and fluid ratio.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Results.ModelCalibration
{
    public class DataComparisonPublishToModel : ModelCalibrationPublishToModel
    {
        public DataComparisonPublishToModel(IModelCalibrationOperationTooltipInformationFacade operation,
            IUnitServiceSettings unitServiceSettings)
            : base(operation, unitServiceSettings)
        {
        }

        public override IEnumerable<KeyValuePair<string, string>> UpdateBackToModelTooltip()
        {
            // With no result row there is nothing to describe, so an empty sequence is returned
            // and none of the helpers is called.
            if (ResultRowModel == null)
                return Enumerable.Empty<KeyValuePair<string, string>>();

            var builder = new List<KeyValuePair<string, string>>();

            // The helpers run in this fixed order on the same list, so whatever each one adds
            // appears in the tooltip in that sequence.
            AppendFlowCorrelationInformation(builder);
            AppendSwapAngleInformation(builder);
            AppendHeatTransferInformation(builder);
            AppendFluidRatioInformation(builder);

            return builder;
        }
    }
}
