/*
 * A WPF binding-group rule that checks a sensitivity grid's target variable against its
 * MaxSensitivityValues through SensitivityGridValidationHelper.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace Velroren.Production.Engineering.Simulation.Controls;

public class SensitivityGridControlValidation : ValidationRule
{
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            BindingGroup bindingGroup = value as BindingGroup;

            // Anything other than a binding group whose first item is a
            // SensitivityGridControlViewModel passes validation, including null or an empty group.
            if (bindingGroup != null
                && bindingGroup.Items != null
                && bindingGroup.Items.Count > 0
                && bindingGroup.Items[0] is SensitivityGridControlViewModel)
            {
                SensitivityGridControlViewModel viewModel = (SensitivityGridControlViewModel)bindingGroup.Items[0];

                return SensitivityGridValidationHelper.SensitivityValidationResult(viewModel.TargetVariable, viewModel.MaxSensitivityValues);
            }
            else
            {
                return new ValidationResult(true, "");
            }
        }
}
