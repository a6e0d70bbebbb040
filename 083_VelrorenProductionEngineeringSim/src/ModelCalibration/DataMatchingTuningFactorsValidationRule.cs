/*
 * A WPF binding-group validation rule. It fails when the data matching view model in the group has
 * none of its tuning factors selected, and passes in every other case.
 */
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    internal class DataMatchingTuningFactorsValidationRule : System.Windows.Controls.ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // This is a direct cast, so a value that is not a BindingGroup throws here instead of
            // failing validation.
            var bindings = (System.Windows.Data.BindingGroup)value;
            // A null group, or a group with no items, skips the check and passes.
            if (bindings != null && bindings.Items != null && bindings.Items.Count > 0 )
            {
                // Only the first item is checked. If that item is not a
                // DataMatchingOperationViewModel, the rule passes.
                var item = bindings.Items[0] as DataMatchingOperationViewModel;
                // Any() is false on an empty TuningFactors collection, so an empty collection
                // fails here just like one where nothing is selected.
                if (item != null &&
                    !item.TuningFactors.Any(factor => factor.IsSelected))
                {
                    return new ValidationResult(false, CoreResourceStrings.Validation_DataMatching_AtLeastOneTuningFactorSelection);
                }
            }
            return new ValidationResult(true, string.Empty);
        }
    }
}
