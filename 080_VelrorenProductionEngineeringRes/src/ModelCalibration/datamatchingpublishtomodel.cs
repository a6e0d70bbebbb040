/*
 * Builds the tooltip contents for a data matching calibration's "update back to model" action. It
 * follows the same sequence as data comparison, plus a step for the calibrated flow correlation
 * factors, placed after swap angle and before heat transfer. All steps append caption/value string
 * pairs to one shared list, and every step reads ResultRowModel.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Results.ModelCalibration
{
    public class DataMatchingPublishToModel : ModelCalibrationPublishToModel
    {
        public DataMatchingPublishToModel(IModelCalibrationOperationTooltipInformationFacade operation,
            IUnitServiceSettings unitServiceSettings)
            : base(operation, unitServiceSettings)
        {
        }

        public override IEnumerable<KeyValuePair<string, string>> UpdateBackToModelTooltip()
        {
            // This guard must come before the append steps, because
            // AppendFlowCorrelationFactorsInformation dereferences ResultRowModel directly and
            // would throw without it.
            if (ResultRowModel == null)
                return Enumerable.Empty<KeyValuePair<string, string>>();

            var builder = new List<KeyValuePair<string, string>>();

            AppendFlowCorrelationInformation(builder);
            AppendSwapAngleInformation(builder);
            // The factor entries sit between the swap angle and heat transfer entries because this
            // call comes between those two helpers.
            AppendFlowCorrelationFactorsInformation(builder);
            AppendHeatTransferInformation(builder);
            AppendFluidRatioInformation(builder);

            return builder;
        }

        /// <summary>
        /// Passes five calibrated values to ConditionalAppend, each with its own calibration flag
        /// and caption: vertical friction, vertical holdup, horizontal friction, horizontal holdup
        /// and the U-value multiplier. Callers must ensure ResultRowModel is not null.
        /// </summary>
        private void AppendFlowCorrelationFactorsInformation(List<KeyValuePair<string, string>> builder)
        {
            ConditionalAppend(builder, ResultRowModel.IsVerticalFrictionCalibrated,
                CoreStrings.VerticalFlowFrictionFactor, ResultRowModel.CalibratedVerticalFrictionFactor);

            ConditionalAppend(builder, ResultRowModel.IsVerticalHoldupCalibrated,
                CoreStrings.VerticalFlowHoldupFactor, ResultRowModel.CalibratedVerticalHoldupFactor);

            ConditionalAppend(builder, ResultRowModel.IsHorizontalFrictionCalibrated,
                CoreStrings.HorizontalFlowFrictionFactor, ResultRowModel.CalibratedHorizontalFrictionFactor);

            ConditionalAppend(builder, ResultRowModel.IsHorizontalHoldupCalibrated,
                CoreStrings.HorizontalFlowHoldupFactor, ResultRowModel.CalibratedHorizontalHoldupFactor);

            ConditionalAppend(builder, ResultRowModel.IsUFactorCalibrated, CoreStrings.UValueMultiplierCaption,
                ResultRowModel.CalibratedUValueMultiplier);
        }
    }
}
