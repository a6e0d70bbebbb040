/*
 * Checks the curve points of the grid row being edited before the edit is accepted. Validate takes
 * the first item of the binding group and picks a minimum point count from the editor type; the
 * PCP editor also gets a maximum. It then hands that row's curve collection to ValidatePumpCurves.
 * Unknown row types, an empty group, and a reciprocating editor with no active item all pass.
 * ValidatePumpCurves rejects any invalid point, too few points, points that do not span a flowrate
 * range, and too many points.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Views.Catalog;
using ValidationRule = System.Windows.Controls.ValidationRule;

namespace Velroren.Production.Engineering.Views
{
  class CurvesControlValidation : ValidationRule
  {
    #region ValidationRule Members

    public override System.Windows.Controls.ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
      // The direct cast throws if value is not a BindingGroup; a null value skips the check below
      // and is accepted.
      var bindingGroup = (System.Windows.Data.BindingGroup)value;
      if (bindingGroup != null && bindingGroup.Items != null && bindingGroup.Items.Count > 0)
      {
        var row = bindingGroup.Items[0]; // We only have one row in slecetion. So get 1st row to validate.
        if (row is PCPCatalogPumpEditorViewModel)
        {
            PCPCatalogPumpEditorViewModel viewModel = (PCPCatalogPumpEditorViewModel)row;
            // PCP pumps need 2 to 30 points; ESP, centrifugal compressor and generic editors need
            // at least 4; reciprocating compressors need at least 2.
            return ValidatePumpCurves(viewModel.Curves, 2, 30);
        }
        else if (row is ESPCatalogPumpEditorViewModel)
        {
            ESPCatalogPumpEditorViewModel viewModel = (ESPCatalogPumpEditorViewModel)row;
            return ValidatePumpCurves(viewModel.Curves, 4);
        }
        else if (row is CentrifugalCompressorCatalogEditorViewModel)
        {
            CentrifugalCompressorCatalogEditorViewModel viewModel = (CentrifugalCompressorCatalogEditorViewModel)row;
            return ValidatePumpCurves(viewModel.Curves, 4);
        }
        else if (row is GenericPumpEditorModel)
        {
            GenericPumpEditorModel viewModel = (GenericPumpEditorModel)row;
            return ValidatePumpCurves(viewModel.Curves, 4);
        }
        else if (row is ReciprocatingCompressorCatalogEditorViewModel)
        {
              ReciprocatingCompressorCatalogEditorViewModel viewModel = (ReciprocatingCompressorCatalogEditorViewModel)row;
              if (viewModel.ActiveItem != null)
              {
                  return ValidatePumpCurves(viewModel.ActiveItem.Curve, 2);
              }
        }
      }

      return new System.Windows.Controls.ValidationResult(true, String.Empty);
    }

    #endregion

    public static System.Windows.Controls.ValidationResult ValidatePumpCurves(GridItemCollection<PumpCurveData> curves, int minRequiredCurves, int? maxRequiredCurves = null)
    {
      // Only 2 and 4 have words for the message, so any other minimum throws ArgumentException
      // before any point is checked.
      var numberLookup = new Dictionary<int, string>
      {
        {2, "two"},
        {4, "four"}
      };

      if (!numberLookup.ContainsKey(minRequiredCurves))
      {
          throw new ArgumentException(String.Format("Number text not defined for digit:{0}", minRequiredCurves));
      }

      // Starting at the infinities means the first valid point sets both bounds.
      double minFlowrate = Double.PositiveInfinity, maxFlowrate = Double.NegativeInfinity;
      if (curves != null)
      {
        foreach (var curve in curves)
        {
          if (!curve.IsValid)
          {
            return new System.Windows.Controls.ValidationResult(false, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.Validation_InvalidCurves);
          }

          minFlowrate = Math.Min(curve.Flowrate, minFlowrate);
          maxFlowrate = Math.Max(curve.Flowrate, maxFlowrate);
        }

        // Equal bounds mean every point has the same flowrate, e.g. five points all at 100 give
        // min 100 and max 100 and fail even though the count is met. An empty collection keeps the
        // infinities and also fails.
        if ((curves.Count < minRequiredCurves) || (minFlowrate >= maxFlowrate))
        {
            // The template is filled with the word for the minimum, e.g. "four" for ESP pumps.
            string message = string.Format(CoreStrings.TwoCurvePointsRequired, numberLookup[minRequiredCurves]);
            return new System.Windows.Controls.ValidationResult(false, message);
        }

        // Checked only after the minimum, so e.g. 31 valid PCP points with spread flowrates fail
        // here.
        if (maxRequiredCurves != null && curves.Count > maxRequiredCurves.Value)
        {
            string message = string.Format(CoreStrings.MaximumPointsRequired, maxRequiredCurves.Value);
            return new System.Windows.Controls.ValidationResult(false, message);
        }
      }
      else
      {
        // A null collection fails with the unformatted TwoCurvePointsRequired text.
        return new System.Windows.Controls.ValidationResult(false, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.TwoCurvePointsRequired);
      }

      return new System.Windows.Controls.ValidationResult(true, String.Empty);
    }
  }
}
