/*
 * A WPF binding-group rule for system analysis operations. It first reports duplicate
 * sensitivities, joined with commas, and then checks each sensitivity variable's value count
 * against the operation's MaxSensitivityValues. It passes when the group is empty, when its first
 * item is not a SystemAnalysisViewModel, or when that view model's DataSource is not a
 * SystemAnalysisOperation.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.Simulation.SystemAnalysis;

namespace Velroren.Production.Engineering.Simulation.Controls;

public class SystemAnalysisSensitivityValidation : System.Windows.Controls.ValidationRule
{
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The direct cast throws for a value that is not a BindingGroup, while a null value
            // reaches the null check and passes.
            BindingGroup val = (BindingGroup)value;
            if (val != null)
            {
                IList items = val.Items;
                if (items.Count > 0)
                {
                    SystemAnalysisViewModel sysAnalysisViewModel = items[0] as SystemAnalysisViewModel;
                    if (sysAnalysisViewModel != null && sysAnalysisViewModel.DataSource is SystemAnalysisOperation saOperation)
                    {
                        IEnumerable<string> serrors = OperationGroupValidator<SystemAnalysisOperation>.ValidateSensitivityDuplicates(saOperation).ToList();
                        if (serrors.Any())
                            return new ValidationResult(false, string.Join(",", serrors));

                        // With SystemLimits the range is fixed at 5, so indices 1 to 4 are
                        // checked; otherwise every index from 1 to Count - 1 is checked. Index 0
                        // is not checked in either case.
                        int maxRange = saOperation.SensitivityMethod == SystemSensitivityMethod.SystemLimits ? 3 + 2 : saOperation.SensitivityList.Count;
                        for (int i = 1; i < maxRange; i++)
                        {
                            if (!SensitivityGridValidationHelper.ValidateSensitivityCount(saOperation.SensitivityList[i], saOperation.MaxSensitivityValues))
                            {
                                return new ValidationResult(false, string.Format(CoreResourceStrings.Validation_SimulationSensitivity_ValuesNumberLimit, saOperation.MaxSensitivityValues));
                            }
                        }
                    }
                }
            }
            return new ValidationResult(true, "");
        }
}
