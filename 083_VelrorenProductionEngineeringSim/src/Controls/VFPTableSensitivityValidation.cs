/*
 * Validates a VFP table form as a whole through its WPF binding group, whose first item must be
 * the table view model. Flow rate and outlet pressure each need at least one entered value. Each
 * of four sensitivity variables may hold no more non-NaN values than the view model's limit.
 * Checks run in order and the first failure is returned. When the data source is a VFP tables
 * operation, a shared helper gives the final verdict on its first sensitivity entry; in every
 * other case the form passes.
 */
using Velroren.Production.Engineering.Common;
using System.Linq;
using Velroren.Production.Engineering.Simulation.VFPTable.ViewModels;
using System;
using System.Globalization;
using System.Windows.Controls;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Windows.Data;

namespace Velroren.Production.Engineering.Simulation.Controls
{
    public class VFPTableSensitivityValidation : System.Windows.Controls.ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            BindingGroup bindingGroup = value as BindingGroup;
            // A missing or empty group fails here. By contrast, a first item of another type falls
            // through below and is treated as valid.
            if (bindingGroup == null || bindingGroup.Items == null || bindingGroup.Items.Count < 1)
            {
                return new ValidationResult(false, CoreStrings.Validation_NullBindingGroup);
            }

            VFPTableViewModel viewModel = bindingGroup.Items[0] as VFPTableViewModel;
            if (viewModel != null)
            {
                var availableValues = viewModel.MaxSensitivityValues;

                // All returns true on an empty list, so a flow-rate list with no entries fails
                // just like one holding only NaN placeholders.
                if (viewModel.FlowRateSensVar.SensitivityVariable.ValuesList.All(x => double.IsNaN(x.Value)))
                {
                    return new ValidationResult(false, CoreResourceStrings.Validation_VFP_FlowrateRequired);
                }

                if (viewModel.OutletPressureSensVar.SensitivityVariable.ValuesList.All(x => double.IsNaN(x.Value)))
                {
                    return new ValidationResult(false, CoreResourceStrings.Validation_VFP_PressureRequired);
                }

                // For example, with a limit of 10, a list of 12 entries where 2 are NaN counts 10
                // and passes. With 11 real values it fails, and the limit is formatted into the
                // message.
                if (!ValidateSensitivityCount(viewModel.FlowRateSensVar.SensitivityVariable, availableValues))
                {
                    return new ValidationResult(false, string.Format(CoreResourceStrings.Validation_SimulationSensitivity_ValuesNumberLimit, availableValues));
                }

                if (!ValidateSensitivityCount(viewModel.GasOilRatioSensVar.SensitivityVariable, availableValues))
                {
                    return new ValidationResult(false, string.Format(CoreResourceStrings.Validation_SimulationSensitivity_ValuesNumberLimit, availableValues));
                }

                if (!ValidateSensitivityCount(viewModel.GasWaterRatioSensVar.SensitivityVariable, availableValues))
                {
                    return new ValidationResult(false, string.Format(CoreResourceStrings.Validation_SimulationSensitivity_ValuesNumberLimit, availableValues));
                }

                if (!ValidateSensitivityCount(viewModel.OutletPressureSensVar.SensitivityVariable, availableValues))
                {
                    return new ValidationResult(false, string.Format(CoreResourceStrings.Validation_SimulationSensitivity_ValuesNumberLimit, availableValues));
                }

                var vfpTablesOperation = viewModel.DataSource as VFPTablesOperation;
                if (vfpTablesOperation != null)
                {
                    // The helper's result is returned unchanged, so once the four count checks
                    // pass, it alone decides validity.
                    return SensitivityGridValidationHelper.SensitivityValidationResult(vfpTablesOperation.SensitivityList[0], availableValues);
                }
            }

            // Any other binding group problems come from elsewhere
            return new ValidationResult(true, "");
        }

        /// <summary>
        /// Returns true for an inactive variable, a blank property name, or a null or empty value
        /// list, so only configured variables are limited. NaN entries never count toward the
        /// limit.
        /// </summary>
        private static bool ValidateSensitivityCount(SensitivityVariable sensVariable, int count)
        {
            if (sensVariable.IsActive && !string.IsNullOrWhiteSpace(sensVariable.PropertyName) && sensVariable.ValuesList != null && sensVariable.ValuesList.Any())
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
