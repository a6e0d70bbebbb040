/*
 * Acts as a WPF binding-group validation rule that fails when the group's first item, read as a
 * GLResponseViewModel, reports its gas-rate values count as invalid; a null or empty group also
 * fails.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design
{
    public class GLRGasRateSensitivityValidation : System.Windows.Controls.ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            BindingGroup bindingGroup = value as BindingGroup;
            // Fails early on a null group, null item list or zero items, so Items[0] below is only
            // read when at least one item exists.
            if (bindingGroup == null || bindingGroup.Items == null || bindingGroup.Items.Count < 1)
                return new ValidationResult(false, CoreStrings.Validation_NullBindingGroup);

            // Only the first item is inspected; if it is not a GLResponseViewModel the cast yields
            // null and the rule passes.
            GLResponseViewModel gLResponseViewModel = bindingGroup.Items[0] as GLResponseViewModel;
            if (gLResponseViewModel != null && gLResponseViewModel.GasRateValuesCountInvalid)
            {
                return new ValidationResult(false, CoreResourceStrings.Validation_GLResponseOperationGarRateSensitivityCount);
            }

            return new ValidationResult(true, "");
        }

        /// <summary>
        /// Returns false only for an active, named variable whose list holds more non-NaN values
        /// than count, e.g. count 3 with 1, NaN, 2, 5, 7 gives 4 &gt; 3.
        /// </summary>
        private static bool ValidateSensitivityCount(SensitivityVariable sensVariable, int count)
        {
            if (sensVariable.IsActive &&
                !string.IsNullOrWhiteSpace(sensVariable.PropertyName) &&
                sensVariable.ValuesList != null && sensVariable.ValuesList.Any())
            {
                if (sensVariable.ValuesList.Count(x => !double.IsNaN(x.Value)) > count)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
