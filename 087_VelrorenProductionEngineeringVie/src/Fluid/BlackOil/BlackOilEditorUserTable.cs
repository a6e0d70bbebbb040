/*
 * Two WPF binding-group validation rules check user-entered viscosity tables, one for the
 * black-oil editor and one for the emulsion editor. Each takes the first item of the binding group
 * as its view model and fails when that item is missing. A missing model or missing table counts
 * as valid. Otherwise each checks the point count and then monotonicity through the domain
 * validators, and returns the first error message it finds.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using ValidationRule = System.Windows.Controls.ValidationRule;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil
{
    /// <summary>
    /// Group-level rule for the black-oil editor, so it sees the whole view model rather than one
    /// cell. An editor with no model or no viscosity table reports valid, so an empty form shows no
    /// error.
    /// </summary>
    public class BlackOilEditorUserTableValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, string.Empty);

            var bindingGroup = (BindingGroup)value;

            if (bindingGroup == null || bindingGroup.Items.Count < 1)
                return new ValidationResult(false, CoreStrings.Validation_NullBindingGroup);

            // An item that is not a BlackOilEditorViewModel never passes this point, so the null
            // check below only catches a null first item.
            var viewModel = (BlackOilEditorViewModel)bindingGroup.Items[0] as BlackOilEditorViewModel;
            if (viewModel == null)
                return new ValidationResult(false, CoreStrings.Validation_NullViewModel);

            var model = viewModel.DataSource;
            if (model == null)
                return result;

            var viscositydata = model.ViscosityData;
            if (viscositydata == null)
                return result;

            // The count is checked before monotonicity, so a table with too few points reports the
            // point-count message even if its order is also wrong.
            if (viscositydata.Count < BlackOilFluidValidator.MinimumViscosityPoints)
            {
                return new ValidationResult(false, CoreResourceStrings.Validation_BOFluid_ViscosityPointUserTable);
            }

            // Only the message object and the error flag are used; the middle tuple value is
            // discarded.
            var (message1, _, hasError) = BlackOilFluidValidator.CheckMonotonicity(model, string.Empty);
            if (!hasError)
            { return result; }
            else
            {
                return new ValidationResult(false, message1.Message);
            }
        }
    }

    /// <summary>
    /// Same flow as the black-oil rule, but the first-viscosity check runs before the count check.
    /// An invalid first row is therefore reported even when there are too few points.
    /// </summary>
    public class BlackOilEditorUserTableValidationEmulsion : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, string.Empty);

            var bindingGroup = (BindingGroup)value;

            if (bindingGroup == null || bindingGroup.Items.Count < 1)
                return new ValidationResult(false, CoreStrings.Validation_NullBindingGroup);

            var viewModel = (EmulsionDataEditorViewModel)bindingGroup.Items[0] as EmulsionDataEditorViewModel;
            if (viewModel == null)
                return new ValidationResult(false, CoreStrings.Validation_NullViewModel);

            var model = viewModel.DataSource;
            if (model == null || model.Points == null)
                return result;

            var firstViscosity = EmulsionDataValidator.FirstViscosityUserTableValid(model);
            if (!string.IsNullOrEmpty(firstViscosity))
                return new ValidationResult(false, firstViscosity);

            if (model.Points.Count < EmulsionDataValidator.MinimumEmulsionPoints)
            {
                return new ValidationResult(false, CoreResourceStrings.Validation_BOFluid_ViscosityPointUserTable);
            }

            // Monotonicity is checked on the view model's Fluid viewed as
            // IFluidViscosityProperties, not on the Points collection counted above.
            var (message1, _, hasError) = EmulsionDataValidator.CheckMonotonicity(viewModel.Fluid as IFluidViscosityProperties, string.Empty);
            if (!hasError)
            { return result; }
            else
            {
                return new ValidationResult(false, message1.Message);
            }
        }
    }
}
