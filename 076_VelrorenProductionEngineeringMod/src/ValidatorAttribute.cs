/*
 * Holds numeric bounds and a required flag for one property as attribute data, which other code
 * reads; nothing here checks a value against them.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Only properties can carry it, and at most once each, so all bounds for a property go in one
    /// attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ValidatorAttribute : Attribute
    {
        /// <summary>
        /// NaN marks a bound as unset. Any comparison with NaN is false, so a reader must test
        /// double.IsNaN rather than compare against it.
        /// </summary>
        private double greaterThan = double.NaN;

        private double greaterThanOrEqualTo = double.NaN;

        private double lessThan = double.NaN;

        private double lessThanOrEqualTo = double.NaN;

        /// <summary>
        /// Defaults to false, so a property is not required unless this is set.
        /// </summary>
        private bool required;

        /// <summary>
        /// Set through named arguments: for example, [Validator(GreaterThan = 0)] leaves the other
        /// three bounds NaN.
        /// </summary>
        public double GreaterThan
        {
            get
            {
                return greaterThan;
            }
            set
            {
                greaterThan = value;
            }
        }

        public double GreaterThanOrEqualTo
        {
            get
            {
                return greaterThanOrEqualTo;
            }
            set
            {
                greaterThanOrEqualTo = value;
            }
        }

        public double LessThan
        {
            get
            {
                return lessThan;
            }
            set
            {
                lessThan = value;
            }
        }

        public double LessThanOrEqualTo
        {
            get
            {
                return lessThanOrEqualTo;
            }
            set
            {
                lessThanOrEqualTo = value;
            }
        }

        public bool Required
        {
            get
            {
                return required;
            }
            set
            {
                required = value;
            }
        }
    }
}
