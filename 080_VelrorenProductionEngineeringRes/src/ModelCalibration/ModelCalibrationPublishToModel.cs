/*
 * Builds lists of caption and value pairs that describe one calibration result row, for use as a
 * tooltip. Subclasses implement UpdateBackToModelTooltip and choose which Append helpers to call.
 * Each helper reads from the operation facade or from ResultRowModel and passes its entries
 * through the ConditionalAppend overloads. The numeric overloads round the value, format it with
 * the invariant culture (so the decimal separator is always '.'), and add the unit after a space.
 * Every helper except AppendFluidRatioInformation dereferences ResultRowModel, so it must be set
 * before they run, or a NullReferenceException follows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;
using Velroren.Production.Engineering.UI.Converters;

namespace Velroren.Production.Engineering.Results.ModelCalibration
{
    public abstract class ModelCalibrationPublishToModel : IModelCalibrationPublishToModel
    {
        /// <summary>
        /// Rounding used by the protected unitless overload; the unit-bearing overload takes its
        /// own digit count instead, and every caller in this class passes 3.
        /// </summary>
        private const int Digits = 6;
        private readonly IModelCalibrationOperationTooltipInformationFacade operation;
        private readonly IUnitServiceSettings unitService;
        private IModelCalibrationResultRowModel resultRowModel;

        protected ModelCalibrationPublishToModel(IModelCalibrationOperationTooltipInformationFacade operation, IUnitServiceSettings unitServiceSettings)
        {
            this.operation = operation;
            unitService = unitServiceSettings;
        }

        /// <summary>
        /// Occurs when the contents of <see cref="ResultRowModel"/> has changed.
        /// </summary>
        public event EventHandler Changed = delegate { };

        public IModelCalibrationResultRowModel ResultRowModel
        {
            get { return resultRowModel; }
            set
            {
                resultRowModel = value;
                // Changed fires on every assignment, including null or an unchanged value. Because
                // the event starts with an empty delegate it is never null, so it can be invoked
                // without a check.
                Changed(this, EventArgs.Empty);
            }
        }

        public void Reset()
        {
            // Clears through the property rather than the field so that listeners still receive
            // Changed.
            ResultRowModel = null;
        }

        public abstract IEnumerable<KeyValuePair<string, string>> UpdateBackToModelTooltip();

        protected void AppendFluidRatioInformation( List<KeyValuePair<string, string>> builder)
        {
            // Operations that do not support a phase ratio override add no fluid entries at all.
            if (operation.SupportsPhaseRatioOverride())
            {
                // Only active boundary nodes produce entries; each adds two pairs, a ratio and a
                // water cut, in that order.
                IEnumerable<IImplBoundaryPairFacade> enabledBoundaries = operation.BoundaryConditions.Where(b => b.BoundaryNodeIsActive);
                foreach (IImplBoundaryPairFacade b in enabledBoundaries)
                {
                    string ratioString = string.Format("{0} {1}", b.BoundaryNodeName, operation.GetGasOilRatioType());
                    // Liquid flow rate type shows the boundary's GOR under the gas-to-liquid
                    // quantity; any other type shows LGR under the liquid-to-gas quantity, so the
                    // value and the quantity used for unit conversion always match.
                    double ratio = (operation.FlowRateType == FlowRateType.Liquid) ? b.GOR : b.LGR;
                    string quantityName = (operation.FlowRateType == FlowRateType.Liquid) ? "Gas_To_Liquid_Ratio" : "Liquid_To_Gas_Ratio";
                    double ratioValue = UnitsHelper.ConvertToDisplayValue(unitService, quantityName, ratio);
                    string unit = UnitsHelper.ConvertToDisplayUnit(unitService, quantityName);
                    // The condition is fixed to true, so the ratio is always listed; a display
                    // value of 123.45678 becomes "123.457" followed by the unit.
                    ConditionalAppend(builder, true, ratioString, ratioValue, unit, 3);

                    string waterCutString = string.Format("{0} {1}", b.BoundaryNodeName, CoreStrings.WaterCut);
                    double waterCut = UnitsHelper.ConvertToDisplayValue(unitService, "Water_Cut", b.WaterCut);
                    string wcUnit = UnitsHelper.ConvertToDisplayUnit(unitService, "Water_Cut");
                    ConditionalAppend(builder, true, waterCutString, waterCut, wcUnit, 3);
                }
            }
        }

        protected void AppendHeatTransferInformation(List<KeyValuePair<string, string>> builder)
        {
            string insideFilmMethodCaption = string.Format("{0} ({1})", CoreStrings.InsideFilmCoefficientMethodCaption, CoreStrings.Wellbore);
            ConditionalAppend(builder, ResultRowModel.IsWellHeatTransferOptionOverridden, insideFilmMethodCaption, ResultRowModel.WellFilmMethod.ToString());
            string outsideFilmMethodCaption = string.Format("{0} ({1})", CoreStrings.InsideFilmCoefficientMethodCaption, CoreStrings.Flowline);
            ConditionalAppend(builder, ResultRowModel.IsFlowlineHeatTransferOptionOverridden, outsideFilmMethodCaption, ResultRowModel.FlowlineFilmMethod.ToString());
            // The burial description is computed even when the flowline option is not overridden
            // and the entry is then dropped.
            string type = EnumToDescriptionConverter.GetDescription(ResultRowModel.FlowlineBurialMethod);
            ConditionalAppend(builder, ResultRowModel.IsFlowlineHeatTransferOptionOverridden, CoreStrings.PipeBurialMethodCaption, type);
        }

        protected void AppendSwapAngleInformation(List<KeyValuePair<string, string>> builder)
        {
            double angle = UnitsHelper.ConvertToDisplayValue(unitService, "Plane_Angle", ResultRowModel.SwapAngle);
            string unit = UnitsHelper.ConvertToDisplayUnit(unitService, "Plane_Angle");
            // The swap angle is listed unconditionally, converted to the display angle unit and
            // rounded to 3 decimals.
            ConditionalAppend(builder, true, CoreStrings.SwapAngle, angle, unit, 3);
        }       
       

        protected void AppendFlowCorrelationInformation(List<KeyValuePair<string, string>> builder)
        {
            // Each correlation name appears only when that direction was calibrated, so the list
            // can hold zero, one or two of these entries.
            ConditionalAppend(builder, ResultRowModel.IsVerticalFlowCorrelationCalibrated, CoreStrings.VerticalFlowCorrelation, ResultRowModel.VerticalCorrelationName);
            ConditionalAppend(builder, ResultRowModel.IsHorizontalFlowCorrelationCalibrated, CoreStrings.HorizontalFlowCorrelation, ResultRowModel.HorizontalCorrelationName);
        }

        /// <summary>
        /// Rounds to Digits (6) and adds no unit; for example, 1.23456789 becomes "1.234568".
        /// </summary>
        protected static void ConditionalAppend(List<KeyValuePair<string, string>> builder, bool condition, string propertyName, double doublePropertyValue)
        {
            double roundedDouble = Math.Round(doublePropertyValue, Digits);
            ConditionalAppend(builder, condition, propertyName, roundedDouble.ToString(CultureInfo.InvariantCulture));
        }

        private static void ConditionalAppend(List<KeyValuePair<string, string>> builder, bool condition, string propertyName, double doublePropertyValue, string unit, int digits)
        {
            // For example, 2.71828 with digits 3 and unit "deg" yields "2.718 deg".
            double roundedDouble = Math.Round(doublePropertyValue, digits);
            ConditionalAppend(builder, condition, propertyName, string.Format("{0} {1}", roundedDouble.ToString(CultureInfo.InvariantCulture), unit));
        }

        /// <summary>
        /// The only place where the condition is checked. A false condition silently drops the
        /// pair, and since entries are appended in call order, the tooltip follows the order in
        /// which the helpers are called.
        /// </summary>
        private static void ConditionalAppend(ICollection<KeyValuePair<string, string>> builder, bool condition, string propertyName, string stringPropertyValue)
        {
            if (condition)
            {
                builder.Add(new KeyValuePair<string, string>(propertyName, stringPropertyValue));
            }
        }        
    }
}
