/*
 * Supplies a WPF validation rule that ignores the bound value and instead checks the heat-transfer
 * setup of the well behind a borehole view model. Validate passes whenever a prerequisite is
 * absent; otherwise it runs BoreholeHeatTransferValidator on the well head and reports all issue
 * messages as one failure.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.Views.Well.HeatTransfer;
using ValidationRule = System.Windows.Controls.ValidationRule;

namespace Velroren.Production.Engineering.Views.Well
{
    public class BoreholeHeatTransferValidation : ValidationRule
    {
        private readonly ViewModel _viewModel;

        public BoreholeHeatTransferValidation(ViewModel ViewModel)
        {
            _viewModel = ViewModel;
        }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (_viewModel == null)
            {
                return new ValidationResult(true, string.Empty);
            }

            // The as-cast yields null for any other view model type, so those cases fall through
            // to the valid result below.
            var viewModel = _viewModel as BoreholeHeatTransferViewModel;
            var borehole = viewModel?.DataSource;
            if (borehole is null)
            {
                return new ValidationResult(true, string.Empty);
            }
            var wellHead = borehole.WellHead;
            // Only an IsGood of exactly true continues; false or null both count as valid without
            // running the validator.
            if (wellHead is null || wellHead?.IsGood != true)
            {
                return new ValidationResult(true, string.Empty);
            }
            if (wellHead.DefaultBorehole.GeoSurveys == null)
            {
                return new ValidationResult(true, string.Empty);
            }
            var wellHeadValidator = new BoreholeHeatTransferValidator(wellHead, null, null, null);
            var issues = wellHeadValidator.GetIssues();
            if (issues != null && issues.Any())
            {
                // Messages are joined one per line; if every message is empty, the joined text is
                // empty and the result at 55 is valid.
                var errorMessages = string.Join(Environment.NewLine, issues.Select(x => x.Message));
                if (!string.IsNullOrEmpty(errorMessages))
                {
                    return new ValidationResult(false, errorMessages);
                }
            }
            return new ValidationResult(true, null);
        }
    }
}
