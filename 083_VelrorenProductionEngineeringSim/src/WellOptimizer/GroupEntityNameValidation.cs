/*
 * Binding-group validation for the optimizer's local constraints: a missing or empty group fails,
 * a first item that isn't an OptimizerLocalConstrainsViewModel passes, and otherwise the result
 * depends on whether the operation's group names are unique.
 */
namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    using System.Globalization;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Model.StandardDomain;
    using Model.StandardDomain.Properties;

    public class GroupEntityNameValidation : System.Windows.Controls.ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var bindingGroup = value as BindingGroup;

            if (bindingGroup == null || bindingGroup.Items == null || bindingGroup.Items.Count < 1)
            {
                return new ValidationResult(false, CoreStrings.Validation_NullBindingGroup);
            }

            // Only the first item is checked; other items in the group are ignored.
            var op = bindingGroup.Items[0] as OptimizerLocalConstrainsViewModel;

            if (op == null)
            {
                return new ValidationResult(true, "");
            }

            var uniqueNames = WellOptimizerOperation.AreGroupNamessUnique(op.Operation);

            return !uniqueNames ? new ValidationResult(false, CoreResourceStrings.ValidationWellOptimizerGroupNames) : new ValidationResult(true, "");
        }
    }
}
