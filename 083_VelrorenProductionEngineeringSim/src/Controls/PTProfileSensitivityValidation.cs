/*
 * A WPF binding-group rule that checks the PT profile's inflow sensitivity variable against the
 * view model's MaxSensitivityValues through SensitivityGridValidationHelper.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.PTProfile.ViewModels;

namespace Velroren.Production.Engineering.Simulation.Controls;

public class PTProfileSensitivityValidation : System.Windows.Controls.ValidationRule
{
    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
        // A missing or empty binding group fails with the null-binding-group message. A first item
        // that is not a PTProfileViewModel passes with an empty message.
        if (value is BindingGroup bindingGroup && bindingGroup.Items != null && bindingGroup.Items.Count >= 1)
        {
            PTProfileViewModel viewModel = bindingGroup.Items[0] as PTProfileViewModel;
            if (viewModel != null)
                return SensitivityGridValidationHelper.SensitivityValidationResult(viewModel.InflowSensitivity.TargetVariable, viewModel.MaxSensitivityValues);
            else
                return new ValidationResult(true, string.Empty);
        }
        else
            return new ValidationResult(false, CoreStrings.Validation_NullBindingGroup);
    }
}
