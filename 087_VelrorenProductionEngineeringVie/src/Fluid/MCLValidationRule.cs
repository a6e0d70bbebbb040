/*
 * Validates a binding group as a whole. It fails when the group is missing or holds no items.
 * Otherwise it fails only when the first item is a ComponentModelDefinitionViewModel with a model
 * and at least one error, and the message joins those errors one per line.
 */
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class MCLValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var validResult = new ValidationResult(true, string.Empty);
            var bindingGroup = (BindingGroup)value;

            if (bindingGroup == null || bindingGroup.Items == null || bindingGroup.Items.Count < 1)
            {
                return new ValidationResult(false, CoreStrings.Validation_NullBindingGroup);
            }

            // Only the first bound item is checked. Any other item type, or a view model without a
            // model, passes.
            var viewModel = bindingGroup.Items[0] as ComponentModelDefinitionViewModel;
            if (viewModel != null && viewModel.Model != null)
            {
                if (viewModel.Errors.Any())
                {
                    //There's errors, populate the error message and return it to the validation
                    string errorMessage = string.Join(System.Environment.NewLine, viewModel.Errors);
                    var invalidResult = new ValidationResult(false, errorMessage);
                    return invalidResult;
                }
            }
            return validResult;
        }
    }
}
