/*
 * Acts as a WPF binding-group validation rule that fails when the group's first item, read as a
 * GLResponseViewModel, flags its minimum valve DP count or its pressure count as invalid, each
 * with its own message.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design
{
    public class GLRPressureDPSensitivityValidation : System.Windows.Controls.ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            BindingGroup bindingGroup = value as BindingGroup;
            // A null group, null item list or zero items fails here, which guarantees Items[0]
            // exists below.
            if (bindingGroup == null || bindingGroup.Items == null || bindingGroup.Items.Count < 1)
                return new ValidationResult(false, CoreStrings.Validation_NullBindingGroup);

            // Any first item that is not a GLResponseViewModel casts to null and passes
            // validation.
            GLResponseViewModel gLResponseViewModel = bindingGroup.Items[0] as GLResponseViewModel;
            if (gLResponseViewModel!=null)
            {
                // DP is checked before pressure, so when both counts are invalid only the DP
                // message is reported.
                if (gLResponseViewModel.MinValveDPCountInvalid)
                {
                    return new ValidationResult(false, CoreResourceStrings.Validation_GLResponseOperationDPSensitivityCount);
                }
                if (gLResponseViewModel.PressureCountInvalid)
                {
                    return new ValidationResult(false, CoreResourceStrings.Validation_GLResponseOperationPressureSensitivityCount);
                }
            }

            return new ValidationResult(true, "");
        }
        /// <summary>
        /// Counts only non-NaN entries and returns false when they exceed count; inactive
        /// variables, blank property names and null or empty lists all return true.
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
