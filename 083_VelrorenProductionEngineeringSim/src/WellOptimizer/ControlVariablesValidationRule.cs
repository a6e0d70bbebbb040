/*
 * Binding-group validation that fails with the at-least-one-control-variable message when the
 * group's first item is an OptimizationControlViewModel whose data source reports a control
 * variable error; any other value passes.
 */
namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    using System.Globalization;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Model.StandardDomain;

    internal class ControlVariablesValidationRule : System.Windows.Controls.ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // This is a direct cast, so a null value reaches the success result, but a value that
            // is not a BindingGroup throws InvalidCastException.
            var bindingGroup = (BindingGroup)value;

            if (bindingGroup != null && bindingGroup.Items.Count > 0)
            {
                var operationVm = bindingGroup.Items[0] as OptimizationControlViewModel;

                if (operationVm != null && operationVm.DataSource.HasControlVariableError)
                {
                    return new ValidationResult(false, CoreResourceStrings.OptimizerAtLeastOneControlVariableMessage);
                }
            }

            return new ValidationResult(true, "");
        }
    }
}
