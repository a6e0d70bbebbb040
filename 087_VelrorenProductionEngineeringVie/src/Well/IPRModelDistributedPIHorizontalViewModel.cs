/*
 * Extends the distributed horizontal view model with validation limited to GasPI, LiquidPI and
 * HorizontalWellLength, keeping only issues owned by its own DataSource and taking each property's
 * error from the stored error table.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Views.Well
{
    public class IPRModelDistributedPIHorizontalViewModel : IPRModelDistributedHorizontalViewModel
    {
        public IPRModelDistributedPIHorizontalViewModel(DistributedCompletionModel model, IFluidLinkViewModel link, bool performCalculation = true)
            : base(model, link, null, performCalculation)
        {
            AddSupportForEffectiveHorizontalWellLength();
        }

        protected override bool SupportsValidationSystemErrors => true;

        protected override IEnumerable<string> ViewModelProperties => new List<string>()
        {
            "GasPI",
            "LiquidPI",
            nameof(HorizontalWellLength)
        };

        protected override IEnumerable<ValidationIssue> GetRelevantIssues(ValidateArgs e)
        {
            // Matching on owner as well as name drops issues on same-named properties of other
            // objects; ViewModelProperties builds a new list on every access, including once per
            // issue here.
            List<ValidationIssue> issues = e.Issues.Where(x => x.PropertyOwner == DataSource && ViewModelProperties.Contains(x.Property)).ToList();
            return issues;
        }

        protected override string GetPropertyError(string propertyName)
        {
            string error;
            // A property with no recorded error yields an empty string rather than null.
            if (!propertyErrors.TryGetValue(propertyName, out error))
            {
                error = string.Empty;
            }
            return error;
        }
    }
}
