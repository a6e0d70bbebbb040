/*
 * Caps the number of values in a system analysis' first sensitivity entry, validated through a WPF
 * binding group. The check applies only when the first bound item is the system analysis view
 * model, its data source is a system analysis operation, and that entry is active with a base
 * object, property owner, property name and at least one value. In every other case, or within the
 * limit, the group passes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation.SystemAnalysis;

namespace Velroren.Production.Engineering.Simulation.Controls
{
    public class XAxisSensitivityGridControlValidation : System.Windows.Controls.ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var bindingGroup = value as BindingGroup;

            if (bindingGroup != null && bindingGroup.Items != null && bindingGroup.Items.Count > 0)
            {
                var viewModel = bindingGroup.Items[0] as SystemAnalysisViewModel;

                if (viewModel != null)
                {
                    var systemAnalysisOperation = viewModel.DataSource as SystemAnalysisOperation;
                    // Only entry 0 is examined, and the list is indexed directly, so it must hold
                    // at least one entry.
                    if (systemAnalysisOperation != null && systemAnalysisOperation.SensitivityList[0].IsActive
                        &&
                        !DataHelper.IsNullObject(systemAnalysisOperation.SensitivityList[0].BaseObject))
                    {
                        if (!DataHelper.IsNullObject(systemAnalysisOperation.SensitivityList[0].PropertyOwner) &&
                            !string.IsNullOrWhiteSpace(systemAnalysisOperation.SensitivityList[0].PropertyName) &&
                            systemAnalysisOperation.SensitivityList[0].ValuesList != null &&
                            systemAnalysisOperation.SensitivityList[0].ValuesList.Count > 0)
                        {
                            // NaN values are not counted, and the limit comes from the operation
                            // rather than the view model. For example, with a limit of 5, six real
                            // values fail, while five real values plus any number of NaNs pass.
                            if (systemAnalysisOperation.SensitivityList[0].ValuesList.Count(x => !double.IsNaN(x.Value)) > systemAnalysisOperation.MaxSensitivityValues)
                            {
                                return new ValidationResult(false, string.Format(CoreResourceStrings.Validation_SimulationSensitivity_ValuesNumberLimit, systemAnalysisOperation.MaxSensitivityValues));
                            }
                        }
                    }
                }
            }
            // Any other binding group problems come from elsewhere
            return new ValidationResult(true, "");
        }
    }
}
