/*
 * Exposes four numeric fields of a completion test point for binding, and writes each change to
 * the underlying object inside a transaction. Validation issues are narrowed to those owned by
 * this point whose property name appears in the static list. Per-property error text is read from
 * the base class's propertyErrors map, with an empty string when a name has no entry.
 */
using System.Collections.Generic;
using System.Linq;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    public class CompletionTestPointViewModel : DomainObjectViewModel<CompletionTestPoint>
    {
        /// <summary>
        /// The names come from nameof, so they match the public properties below; an issue's
        /// Property string must equal one of them for the issue to be kept.
        /// </summary>
        private static readonly List<string> _viewModelProperties = new List<string>
        {
            nameof(StaticReservoirPressure),
            nameof(BottomHoleFlowingPressure),
            nameof(GasFlowRate),
            nameof(LiquidFlowRate)
        };

        public CompletionTestPointViewModel(CompletionTestPoint item) : base(item)
        {
        }

        protected override bool SupportsValidationSystemErrors => true;
        protected override IEnumerable<string> ViewModelProperties => _viewModelProperties;
        protected override IEnumerable<ValidationIssue> GetRelevantIssues(ValidateArgs e)
        {
            // Both conditions must hold, so an issue about a listed property on a different test
            // point is dropped.
            var issues = e.Issues.Where(x => (x.PropertyOwner == DataSource) && ViewModelProperties.Contains(x.Property)).ToList();
            return issues;
        }
        protected override string GetPropertyError(string propertyName)
        {
            // A property with no recorded error yields an empty string rather than null.
            if (!propertyErrors.ContainsKey(propertyName))
            {
                return string.Empty;
            }
            return propertyErrors[propertyName];
        }

        public double StaticReservoirPressure
        {
            get => DataSource.StaticReservoirPressure;
            // Each setter passes DataSource and a lambda to TransactionHelper.InsideTransaction,
            // and the assignment happens only inside that call; the lambda's parameter is unused.
            // The three setters below follow the same pattern.
            set =>
                TransactionHelper.InsideTransaction
                    (
                        DataSource,
                        (INuTransaction) =>
                       {
                           DataSource.StaticReservoirPressure = value;
                       }
                    );
        }

        public double BottomHoleFlowingPressure
        {
            get => DataSource.BottomHoleFlowingPressure;
            set =>
                TransactionHelper.InsideTransaction
                    (
                        DataSource,
                        (INuTransaction) =>
                        {
                            DataSource.BottomHoleFlowingPressure = value;
                        }
                    );
        }
        public double GasFlowRate
        {
            get => DataSource.GasFlowRate;
            set =>
                TransactionHelper.InsideTransaction
                    (
                        DataSource,
                        (INuTransaction) =>
                        {
                            DataSource.GasFlowRate = value;
                        }
                    );
        }

        public double LiquidFlowRate
        {
            get => DataSource.LiquidFlowRate;
            set =>
                TransactionHelper.InsideTransaction
                    (
                        DataSource,
                        (INuTransaction) =>
                        {
                            DataSource.LiquidFlowRate = value;
                        }
                    );
        }
    }
}
