/*
 * WPF binding-group rule that takes the borehole view model from the group's first item and
 * gathers the active downhole equipment on every string of every borehole under the same wellhead.
 * It runs the wellhead pump check on that equipment, drops issues owned by gas lift injection, and
 * joins the distinct remaining messages into one failure. A missing borehole, a missing wellhead
 * or no remaining issues count as valid.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace Velroren.Production.Engineering.Views.Well
{
    using ValidationRule = System.Windows.Controls.ValidationRule;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.Model.StandardDomain.Validators;

    /// <summary>
    /// Borehole artificial lift validation class
    /// </summary>
    public class BoreholeArtificialLiftValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A value that is not a BindingGroup throws on this cast; a null value passes the cast
            // and is caught by the check below.
            BindingGroup bindingGroup = (BindingGroup)value;
            if (bindingGroup == null || bindingGroup.Items == null || bindingGroup.Items.Count < 1)
            {
                return new ValidationResult(false, CoreStrings.Validation_NullBindingGroup);
            }

            // Only the first item is validated, and an item of any other type throws here.
            BoreholeArtificialLiftViewModel bvm = (BoreholeArtificialLiftViewModel)bindingGroup.Items[0];
            if (bvm == null)
            {
                return new ValidationResult(false, CoreStrings.Validation_NullViewModel);
            }

            Borehole borehole = bvm.DataSource;
            if (borehole == null)
            {
                return new ValidationResult(true, null);
            }

            // Get all the strings and downhole equipment within the borehole's wellhead
            WellHead wellHead = borehole.WellHead;
            if (wellHead == null)
            {
                return new ValidationResult(true, null);
            }

            // Strings come from all sibling boreholes on the wellhead, so equipment on another
            // borehole can make this one fail.
            List<WellString> stringsInWellhead = wellHead.Boreholes.SelectMany(x => x.WellStrings).ToList();
            List<Equipment> downholeEquipmentInWellhead = stringsInWellhead.SelectMany(x => x.DownholeEquipment).Where(x => x.IsActive).ToList();

            List<ValidationIssue> validationIssues = WellHeadValidator.ValidateOneActivePumpOnlyAndNoPcpOrRodPumpInAdvancedWell(wellHead, null, downholeEquipmentInWellhead);

            if (validationIssues == null)
            {
                return new ValidationResult(true, null);
            }

            // consider only the configured type in review
            validationIssues = validationIssues.Where(IsSupportedType).ToList();

            if (!validationIssues.Any())
            {
                return new ValidationResult(true, null);
            }

            // Distinct keeps a message reported for several items to one line; if every message is
            // empty the join is empty and the result below is valid.
            string msgText = string.Join(Environment.NewLine, validationIssues.Select(x => x.Message).Distinct());
            if (!String.IsNullOrEmpty(msgText))
            {
                return new ValidationResult(false, msgText);
            }

            return new ValidationResult(true, null);
        }

        private bool IsSupportedType(ValidationIssue validationIssue)
        {
            // Only GasLiftInjection owners are excluded; issues with any other owner, or none, are
            // kept.
            return !(validationIssue.PropertyOwner is GasLiftInjection);
        }
    }
}
