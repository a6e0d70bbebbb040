/*
 * Validates the survey profile rows of a survey data editor, either through WPF binding-group
 * validation or by a direct static call. Rows must exist, and each one must carry at least one
 * reading for the chosen fluid phase. Distances must strictly increase, and every row must report
 * itself valid. The first failure found is returned.
 */
namespace Velroren.Production.Engineering.Views.Catalog;

using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.StandardDomain;
using Resources = Model.StandardDomain.Properties.CoreStrings;
using ValidationRule = System.Windows.Controls.ValidationRule;

class SurveyProfileDataValidationRule
   : ValidationRule
{
   public static ValidationResult ValidateSurveyProfileCurves(SurveyDataEditorViewModel viewModel)
   {
      var surveyProfileCurves = viewModel.SurveyProfileCurves;

      if (surveyProfileCurves == null)
      {
         return new ValidationResult(false, Resources.OneSurveyProfileDataRequired);
      }

      if (surveyProfileCurves.Count == 0)
      {
         return new ValidationResult(false, Resources.OneSurveyProfileDataRequired);
      }

      // Rows are checked in order, and both per-row checks run before moving on, so the earliest
      // offending row is reported.
      int index;
      for (index = 0; index < surveyProfileCurves.Count; ++index)
      {
         var firstRequiredDataValidationResult = AtLeastOnePropertySpecified(viewModel.FluidPhaseType, surveyProfileCurves[index], index + 1);
         if (firstRequiredDataValidationResult != null)
         {
            return firstRequiredDataValidationResult;
         }

         // Compares each row with the one before it. For example, distances 100 then 100 fail at
         // index 1, and the message gets 1 and 2, the one-based numbers of the two rows.
         if (index != 0 && surveyProfileCurves[index - 1].Distance >= surveyProfileCurves[index].Distance)
         {
            var measuredColumnName = viewModel.ObjectType == SurveyObjectTypeOptions.Well ? Resources.MeasuredDepth : Resources.MeasuredDistance;
            return new ValidationResult(false, string.Format(CoreResourceStrings.Validation_SurveyProfile_MD_ShouldBeStrictlyIncreasing, measuredColumnName, index, index + 1));
         }
      }

      // custom validation
      if (surveyProfileCurves.Any(curve => !curve.IsValid))
      {
         // Reached only when every row passed the checks above; any row whose own IsValid is false
         // fails the whole set.
         return new ValidationResult(false, Resources.Validation_InvalidRows);
      }

      return new ValidationResult(true, string.Empty);
   }

   public override ValidationResult Validate(object value, CultureInfo cultureInfo)
   {
      // A non-null value that is not a BindingGroup throws on this cast; a null value or an empty
      // group is treated as valid.
      var bindingGroup = (BindingGroup)value;
      if (bindingGroup != null && bindingGroup.Items != null && bindingGroup.Items.Count > 0)
      {
         var viewModelItem = bindingGroup.Items[0];
         return ValidateSurveyProfileCurves((SurveyDataEditorViewModel)viewModelItem);
      }

      return new ValidationResult(true, string.Empty);
   }

   private static ValidationResult AtLeastOnePropertySpecified(SurveyFluidPhaseOptions option, SurveyProfileCurveData curve, int rowNum)
   {
      // Distance is not counted here. Two-phase ignores oil and water holdups but counts liquid
      // holdup, while three-phase ignores liquid holdup; other phase options never fail.
      if (option == SurveyFluidPhaseOptions.TwoPhase && double.IsNaN(curve.Pressure) && double.IsNaN(curve.Temperature) && double.IsNaN(curve.LiquidHoldup) && double.IsNaN(curve.GasHoldup))
      {
         return new ValidationResult(false, string.Format(CoreResourceStrings.Validation_SurveyProfile_TwoPhase_AtLeastOnePropertyRequired, rowNum));
      }
      else if (option == SurveyFluidPhaseOptions.ThreePhase && double.IsNaN(curve.Pressure) && double.IsNaN(curve.Temperature) && double.IsNaN(curve.OilHoldup) && double.IsNaN(curve.WaterHoldup) && double.IsNaN(curve.GasHoldup))
      {
         return new ValidationResult(false, string.Format(CoreResourceStrings.Validation_SurveyProfile_ThreePhase_AtLeastOnePropertyRequired, rowNum));
      }

      return null;
   }
}
