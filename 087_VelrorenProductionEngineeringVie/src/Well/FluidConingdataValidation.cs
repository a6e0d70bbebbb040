using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using ValidationRule = System.Windows.Controls.ValidationRule;

namespace Velroren.Production.Engineering.Views.Well
{
    // In the Well Schematic view, in order to avoid multiple ErrorChangedEvents,
    // we don't use the IDataErrorInfo implementation in the ViewModel
    // (DataSource is not the MasterComponent).
    // However, we need a way to launch the validation of the ConingDataRows,
    // so this ValidationRule stands for this purpose and
    // no issues will be returned (only shows the error messages or not)
    public class FluidConingDataValidation : ValidationRule
    {
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            // The same instance is returned whenever there is no fluid link or no coning issue.
            var valid = new ValidationResult(true, String.Empty);
            var bindingGroup = (BindingGroup)value;
            // A group with no items cannot be validated and is reported as an error instead of
            // throwing on Items[0].
            if (bindingGroup == null || bindingGroup.Items == null || bindingGroup.Items.Count < 1)
                return new ValidationResult(false, CoreStrings.Validation_NullBindingGroup);
            // Only the first item is validated. The cast throws if that item is not a
            // FluidLinkFluidSourceViewModel.
            var wellFluidSourceViewModel = (FluidLinkFluidSourceViewModel)bindingGroup.Items[0];
            if (wellFluidSourceViewModel == null)
                return new ValidationResult(false, CoreStrings.Validation_NullViewModel);
            var fluidLink = wellFluidSourceViewModel.CurrentFluidSource as FluidLink;
            // Fluid sources that are not FluidLinks have no coning rows and are always valid.
            if (fluidLink == null)
                return valid;
            // Only the issue's message is used; the issue is not added to any issue list.
            var issue = FluidLinkValidator.ValidateConingDataRows(fluidLink, "Just For UI", null);
            if (issue != null)
                return new ValidationResult(false, issue.Message);
            return valid;
        }
    }
}
