/*
 * A WPF validation rule for the gas lift grid's BindingGroup, whose first item must be the
 * GasLiftInjectionListViewModel. It gathers the active downhole equipment from every well string
 * of every borehole on the well head and runs the well-head validator on it. It keeps only issues
 * owned by gas lift injections. In the SecondTubingAdvanced configuration, it reports only issues
 * whose injection lies on the string chosen by IsValidationForSecondTubing, which the grid view
 * sets. Otherwise, and when there are no gas lift issues, the result falls back to the view
 * model's first error.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using ValidationRule = System.Windows.Controls.ValidationRule;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Well Schematic view model specific binding group validation. 
    /// Needed as binding group validation does not support normal validation attribute of sub view model (GasLIftInjectionvIewModelCommonProperties or OtisCrossOverViewModel) 
    /// https://social.msdn.microsoft.com/Forums/vstudio/en-US/6a1fcf0b-2451-4aa3-9eab-2c1fca7d17d6/group-level-validation-doesnt-work-from-the-subpart-of-the-viewmodel?forum=wpf
    /// </summary>
    public class ViewModelBindingGroupValidation : ValidationRule
    {
        /// <summary>
        /// True checks injections on the short string, false checks those on the long string.
        /// </summary>
        public bool IsValidationForSecondTubing { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var validValidationResult = new ValidationResult(true, string.Empty);

            var bindingGroup = (BindingGroup) value;
            // A missing or empty binding group, or a first item of the wrong type, gives a failing
            // result with a fixed message.
            if ((bindingGroup == null) || (bindingGroup.Items == null) || (bindingGroup.Items.Count < 1))
                return new ValidationResult(false, CoreStrings.Validation_NullBindingGroup);

            var gasLiftInjectionListViewModel = bindingGroup.Items[0] as GasLiftInjectionListViewModel;
            if (gasLiftInjectionListViewModel == null)
                return new ValidationResult(false, CoreStrings.Validation_NullViewModel);

            Borehole borehole = gasLiftInjectionListViewModel.DataSource;
            // With no borehole or well head, the result is valid with no message.
            if (borehole == null)
                return new ValidationResult(true, null); 

            WellHead wellHead = borehole.WellHead;
            if (wellHead == null)
                return new ValidationResult(true, null);

            // Collects equipment across the whole well head, not just the bound borehole.
            var wellStrings = wellHead.Boreholes.SelectMany(x => x.WellStrings).ToList();

            var equipments = wellStrings.SelectMany(x => x.DownholeEquipment).Where(x => x.IsActive).ToList();
            var gasLiftInjections = equipments.OfType<GasLiftInjection>();

            // With no active injections anywhere, only the view model's own errors count.
            if (!gasLiftInjections.Any())
            {
                if (!gasLiftInjectionListViewModel.Errors.Any())
                    return validValidationResult;

                return new ValidationResult(false, gasLiftInjectionListViewModel.Errors.First());
            }

            List<ValidationIssue> valIssues = WellHeadValidator.ValidateOneActivePumpOnlyAndNoPcpOrRodPumpInAdvancedWell(wellHead, null, equipments);

            // A null issue list is treated as valid, and the view model's errors are not
            // consulted.
            if (valIssues == null)
                return new ValidationResult(true, null);

            valIssues = valIssues.Where(IsSupportedType).ToList();
            if (valIssues.Count > 0)
            {
                // Outside SecondTubingAdvanced, the first gas lift issue fails the group,
                // whichever string it belongs to.
                if (wellHead.TubingConfig != TubingConfigType.SecondTubingAdvanced)
                    return new ValidationResult(false, valIssues[0].Message); // escape viewmodel valid check for some other validations

                // Short strings are treated as the second tubing and long strings as the first.
                List<GasLiftInjection> gasLiftInjectionsForSecondTubing = gasLiftInjections.Where(e => e.WellString.IsShortString).ToList();
                List<GasLiftInjection> gasLiftInjectionsForFirstTubing = gasLiftInjections.Where(e => e.WellString.IsLongString).ToList();

                // The first issue owned by an injection on the selected string decides the result.
                foreach (ValidationIssue issue in valIssues)
                {
                    if (IsValidationForSecondTubing && gasLiftInjectionsForSecondTubing.Any() && gasLiftInjectionsForSecondTubing.Contains(issue.PropertyOwner))
                        return new ValidationResult(false, issue.Message);

                    if (!IsValidationForSecondTubing && gasLiftInjectionsForFirstTubing.Any() && gasLiftInjectionsForFirstTubing.Contains(issue.PropertyOwner))
                        return new ValidationResult(false, issue.Message);
                }

                // Issues found only on the other string leave this grid valid.
                return new ValidationResult(true, null);

            }

            // Without gas lift issues, the view model's first error, if any, decides the result.
            if (!gasLiftInjectionListViewModel.Errors.Any())
                return validValidationResult;

            return new ValidationResult(false, gasLiftInjectionListViewModel.Errors.First());


        }

        private bool IsSupportedType(ValidationIssue validationIssue)
        {
            return validationIssue.PropertyOwner is GasLiftInjection;
        }
    }
}
