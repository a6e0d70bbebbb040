/*
 * Checks that a sensitivity variable holds no more non-NaN values than a given limit, and wraps
 * the outcome in a WPF ValidationResult that carries the formatted limit message.
 */
using System.Linq;
using System.Windows.Controls;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Controls
{
    public static class SensitivityGridValidationHelper
    {
        public static ValidationResult SensitivityValidationResult(SensitivityVariable sensVariable, int maxSensitivityCount)
        {
            if (!ValidateSensitivityCount(sensVariable, maxSensitivityCount))
            {
                return new ValidationResult(false, string.Format(CoreResourceStrings.Validation_SimulationSensitivity_ValuesNumberLimit, maxSensitivityCount));
            }
            return new ValidationResult(true, "");
        }

        public static bool ValidateSensitivityCount(SensitivityVariable sensVariable, int count)
        {
            // Only an active variable with a base object, a property owner, a property name and at
            // least one value is counted; anything else passes.
            if (sensVariable.IsActive
                && !DataHelper.IsNullObject(sensVariable.BaseObject)
                && !DataHelper.IsNullObject(sensVariable.PropertyOwner)
                && !string.IsNullOrWhiteSpace(sensVariable.PropertyName)
                && sensVariable.ValuesList != null
                && sensVariable.ValuesList.Any())
            {
                // NaN entries are not counted. With a limit of 3, the values 1, NaN, 2, 3 give a
                // count of 3 and pass, while 1, 2, 3, 4 give 4 and fail.
                if (sensVariable.ValuesList.Count(x => !double.IsNaN(x.Value)) > count)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
