namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    /// <summary>
    /// Class to provide re-usable methods to check the monotonicity of a set of values based on its order definition.
    /// </summary>
    public class StrictlyMonotonicValidator
    {
        private static readonly (ValidationIssue, ValidationIssueKey, bool) _emptyIssueResult = (null, null, false);

        /// <summary>
        /// Allowed values for OrderType .
        /// </summary>
        public enum OrderType
        {
            /// <summary>
            /// Values should be strictly in increasing order
            /// </summary>
            Increasing = 0,

            /// <summary>
            /// Values should be strictly in decreasing order
            /// </summary>
            Decreasing = 1,       

            /// <summary>
            /// There is no order definition for the values
            /// </summary>
            None = 2 
        }

        /// <summary>
        /// Business logic for checking monotonicity.
        /// Values in a collection are allowed to be specified for a particular order type &amp; NaN's are allowed for PVT/Saturation monotonicity check
        /// </summary>
        /// <param name="rootObject"> Root object for the found issue </param>
        /// <param name="propertyPath"> Path of the element on which we raise the issue </param>
        /// <param name="collection"> Collection of Domain Objects containing the values.</param>
        /// <param name="propertyName"> Name of the variable where values are placed.</param>
        /// <param name="domainObjectCollectionName"> Name of the collection </param>
        /// <param name="orderType"> If specified, check for monotonicity must correspond to the orderType definiton </param>
        public static (ValidationIssue, ValidationIssueKey, bool) CheckMonotonicity(IValidation rootObject, string propertyPath, IDomainObjectCollection<ModelItem> collection, string propertyName, string domainObjectCollectionName, OrderType orderType = OrderType.None)
        {
            if (rootObject == null)
            {
                return _emptyIssueResult;
            }

            var values = collection.Select(p => p[propertyName]).OfType<double>().ToArray();
            var result = CheckMonotonicity(rootObject, values, propertyPath, collection, domainObjectCollectionName, orderType);
            return result;
        }

        private static (ValidationIssue, ValidationIssueKey, bool) CheckMonotonicity(IValidation rootObject, double[] values, string propertyPath, IDomainObjectCollection<ModelItem> collection, string domainObjectCollectionName, OrderType orderType)
        {
            var monotonicErrorStatus = orderType.Equals(OrderType.None)
                                           ? CheckMonotonicity(values)
                                           : CheckMonotonicity(values, orderType);

            if (!monotonicErrorStatus.HasIssue)
            {
                return _emptyIssueResult;
            }

            var rowIndex = monotonicErrorStatus.RowIndex;
            var message = CoreResourceStrings.Validation_ShouldBeStrictlyMonotonic;

            var orderTypeDesc = string.Empty;
            switch (orderType)
            {
                case OrderType.Increasing:
                    orderTypeDesc = NNomUzbdp.rAIcY46BZD;
                    break;
                case OrderType.Decreasing:
                    orderTypeDesc = PlotBuilderResources.VFcXbN7mXc;
                    break;
            }

            var description = string.Format(CoreResourceStrings.Validation_ShouldBeStrictlyMonotonic, domainObjectCollectionName, orderTypeDesc, rowIndex, rowIndex + 1);

            var issue = new ValidationIssue(propertyPath, rootObject, message, collection[rowIndex], null, ValidationMessageType.Others, description);
            var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);

            return (issue, key, true);
        }

        /// <summary>
        /// The monotonic error status.
        /// </summary>
        internal class MonotonicErrorStatus
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="MonotonicErrorStatus" /> class.
            /// </summary>
            /// <param name="rowIndex">
            /// The row index.
            /// </param>
            public MonotonicErrorStatus(int rowIndex)
            {
                this.RowIndex = rowIndex;
            }

            /// <summary>
            /// Gets a value indicating whether has issue.
            /// </summary>
            public bool HasIssue => this.RowIndex >= 0;

            /// <summary>
            /// Gets the row index.
            /// </summary>
            public int RowIndex { get; }

            /// <summary>
            /// Returns a value representing an empty status.
            /// </summary>
            public static MonotonicErrorStatus Empty = new MonotonicErrorStatus(-1);
        }

        internal static MonotonicErrorStatus CheckMonotonicity(double[] values, OrderType orderType)
        {
            if (values.Length < 2)
            {
                return MonotonicErrorStatus.Empty;
            }

            if (values.Any(d => DataHelper.IsNaN(d)))
            {
                return MonotonicErrorStatus.Empty;
            }

            var isIncreasing = orderType.Equals(OrderType.Increasing);

            return CheckMonotonicity(values, 1, isIncreasing);
        }

        internal static MonotonicErrorStatus CheckMonotonicity(double[] values)
        {
            if (values.Length < 3)
            {
                return MonotonicErrorStatus.Empty;
            }

            if (values.Any(d => DataHelper.IsNaN(d)))
            {
                return MonotonicErrorStatus.Empty;
            }

            var prev = values[0];
            var next = values[1];

            if (DataHelper.AlmostEqual(prev, next))
            {
                return new MonotonicErrorStatus(1);
            }

            var isIncreasing = prev < next;
            return CheckMonotonicity(values, 2, isIncreasing);
        }

        private static MonotonicErrorStatus CheckMonotonicity(double[] values, int startIndex, bool isIncreasing)
        {
            for (var i = startIndex; i < values.Length; i++)
            {
                var prev = values[i - 1];
                var next = values[i];

                if ((isIncreasing && prev < next) || (!isIncreasing && prev > next))
                {
                    continue;
                }

                return new MonotonicErrorStatus(i);
            }

            return MonotonicErrorStatus.Empty;
        }
    }
}
