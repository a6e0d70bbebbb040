/*
 * Checks a binding group as one unit: its first item, taken as the environmental settings view
 * model, has its data source run through the model validator, and any issue found becomes the
 * failure message.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.Simulation.Settings.ViewModels;

namespace Velroren.Production.Engineering.Simulation.Settings.Views
{
    public class MetOceanTableValidation : ValidationRule
    {
        public override System.Windows.Controls.ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, string.Empty);
            // A direct cast, so a value that is not a binding group throws rather than failing
            // validation; null passes to the check below.
            System.Windows.Data.BindingGroup bindingGroup = (System.Windows.Data.BindingGroup)value;
            if ((bindingGroup == null) || (bindingGroup.Items.Count < 1))
            {
                return new ValidationResult(false, CoreStrings.Validation_NullBindingGroup);
            }

            // Later items are ignored, and an item of another type throws here.
            EnvironmentalSettingsViewModel viewModel = (EnvironmentalSettingsViewModel)bindingGroup.Items[0];
            if (viewModel == null)
            {
                return new ValidationResult(false, CoreStrings.Validation_NullViewModel);
            }

            // The data source goes in as both arguments; a null issue means valid.
            var issue = ModelValidator.ValidateUniqueHorizontalDistance(viewModel.DataSource, viewModel.DataSource, string.Empty);
            if (issue != null)
            {
                return new ValidationResult(false, issue.Message);
            }

            return result;
        }
    }
}
