/*
 * Checks a valve's whole coefficient table rather than single fields. The static method is called
 * directly from the editor's OnValidate. Validate is the WPF rule entry point for a binding group
 * and passes the group's first item, cast to the editor view model, to the same static check.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog
{
    class FCValveCoefficientValidationRule : ValidationRule
    {
        public static ValidationResult ValidateFCValveCoefficients(FCValveCatalogEditorViewModel viewModel)
        {
            var coefficients = viewModel.Coefficients;

            // A table needs at least two rows; a missing collection also fails here.
            if (coefficients == null || coefficients.Count < 2)
            {
                return new ValidationResult(false, CoreStrings.TwoCoefficientsRequired);
            }

            // Starting from 0 makes a negative first opening area fail the ordering check.
            double currentOpeningArea = 0;

            foreach (var coefficient in coefficients)
            {
                if (!coefficient.IsValid)
                {
                    return new ValidationResult(false, CoreStrings.Validation_InvalidCoefficient);
                }

                // Opening areas must never decrease: 0, 10, 10, 20 passes, while 0, 20, 15 fails
                // at the third row.
                if (coefficient.OpeningArea < currentOpeningArea)
                {
                    return new ValidationResult(false, CoreStrings.OpeningAreaShouldBeIncreasing);
                }

                currentOpeningArea = coefficient.OpeningArea;
            }

            return new ValidationResult(true, string.Empty);
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var bindingGroup = (BindingGroup)value;
            // An empty or missing binding group has nothing to check and counts as valid.
            if (bindingGroup != null && bindingGroup.Items.Count != 0)
            {
                // The first item in the group is expected to be the editor view model; the cast on
                // the next line relies on that.
                var editorViewModel = bindingGroup.Items[0];
                return ValidateFCValveCoefficients((FCValveCatalogEditorViewModel)editorViewModel);
            }

            return new ValidationResult(true, string.Empty);
        }
    }
}
