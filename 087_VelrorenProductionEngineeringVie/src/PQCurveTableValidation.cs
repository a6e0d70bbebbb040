/*
 * Binding-group validation rule for a PQ curve table. It passes only when the group's first item
 * is a PQCurveViewModel whose DataSource has a PQ list of at least two rows; otherwise it returns
 * a failed result carrying the message for the first check that fails.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain;
using ValidationRule = System.Windows.Controls.ValidationRule;

namespace Velroren.Production.Engineering.Views
{
    public class PQCurveTableValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The direct cast throws if the value is not a BindingGroup, so the rule fits only
            // where WPF validates a whole binding group.
            var bindingGroup = (System.Windows.Data.BindingGroup)value;
            if ((bindingGroup == null) || (bindingGroup.Items == null) || (bindingGroup.Items.Count < 1))
            {
                return new ValidationResult(false, CoreStrings.Validation_NullBindingGroup);
            }

            // The cast throws if the first item is another type; only a null item reaches the
            // check below.
            var viewModel = (PQCurveViewModel)bindingGroup.Items[0];
            if (viewModel == null)
            {
                return new ValidationResult(false, CoreStrings.Validation_NullViewModel);
            }

            var pqCurve = viewModel.DataSource;
            if (viewModel.DataSource == null)
            {
                return new ValidationResult(false, CoreStrings.Validation_NullDataSource);
            }

            // A missing list reports the same message as a missing data source.
            if (pqCurve.PQList == null)
            {
                return new ValidationResult(false, CoreStrings.Validation_NullDataSource);
            }

            // For example, one row fails and two rows pass; row contents are not checked here.
            if (pqCurve.PQList.Count < 2)
            {
                return new ValidationResult(false, CoreStrings.UIValidation_Source_PQdata_PQAtLeastTwoRows);
            }

            return new ValidationResult(true, null);
        }
    }
}
