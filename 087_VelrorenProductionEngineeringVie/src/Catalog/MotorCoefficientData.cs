/*
 * Holds one motor coefficient as an editable, validated row, and checks a whole set of them when a
 * WPF binding group is validated. MotorCoefficientData keeps its type as the enum name string,
 * converting from the enum or from a name when constructed. It reports fixed values for
 * MotorTypeID, RatingFactorRangeID and UserDefined. Its error hook records which properties last
 * reported an error, and OnValidate fails while any remain. MotorCoefficientValidationRule reads
 * the coefficient list of the first bound EspMotorCatalogSelectorViewModel and fails if any
 * coefficient other than number 5 has no value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using ValidationRule = System.Windows.Controls.ValidationRule;

namespace Velroren.Production.Engineering.Views.Catalog
{
    public class MotorCoefficientData : ViewModel, IMotorCoefficient
    {
        private double _coefficientValue;

        /// <summary>
        /// Without a value the coefficient starts as NaN, which the set-level rule treats as not
        /// specified.
        /// </summary>
        public MotorCoefficientData(int coefficientNo, MotorCoefficientType coefficientType)
            : this(coefficientNo, coefficientType, double.NaN)
        {
        }

        /// <summary>
        /// The name is mapped to the enum first, so an unknown name throws before any property is
        /// set.
        /// </summary>
        public MotorCoefficientData(int coefficientNo, string coefficientType, double coefficientValue)
            : this(coefficientNo, GetMotorCoefficientType(coefficientType), coefficientValue)
        {
        }

        public MotorCoefficientData(int coefficientNo, MotorCoefficientType coefficientType, double coefficientValue)
        {
            CoefficientNo = coefficientNo;
            // Stored as the enum name, so the private GetMotorCoefficientType can map it back;
            // AMPS, PF and EFF round-trip this way.
            CoefficientType = coefficientType.ToString();
            CoefficientValue = coefficientValue;
        }

        /// <summary>
        /// These three members return -1, 1 and true regardless of how the row was built.
        /// </summary>
        public int MotorTypeID { get { return -1; } }
        public int RatingFactorRangeID { get { return 1; } }
        public int CoefficientNo { get; set; }
        public string CoefficientType { get; set; }

        public double CoefficientValue
        {
            get
            {
                return _coefficientValue;
            }
            set
            {
                // Notifies on every assignment, even when the value is unchanged.
                _coefficientValue = value;
                OnPropertyChanged("CoefficientValue");
            }
        }

        public bool UserDefined
        {
            get { return true; }
        }

        public MotorCoefficientType GetMotorCoefficientType()
        {
            return GetMotorCoefficientType(this.CoefficientType);
        }

        private static MotorCoefficientType GetMotorCoefficientType(string coefficientType)
        {
            switch (coefficientType)
            {
                case "AMPS": return MotorCoefficientType.AMPS;
                case "PF": return MotorCoefficientType.PF;
                case "EFF": return MotorCoefficientType.EFF;
                // Matching is exact and case-sensitive; any other text, including null, throws.
                default: throw new InvalidOperationException("Unknown type: " + coefficientType);
            }
        }

        #region Validation

        /// <summary>
        /// Holds the names of properties whose latest error check produced a message; being a set,
        /// a repeated error is stored once.
        /// </summary>
        private readonly ISet<string> _propertyErrors = new HashSet<string>();

        public override string Title
        {
            get
            {
                return string.Empty;
            }
        }

        protected override string GetPropertyError(string propertyName)
        {
            string errorMessage = base.GetPropertyError(propertyName);

            // Only CoefficientValue on coefficients numbered below 5 goes to the validation
            // service, which is looked up on each call; for other cases, or when no service is
            // found, the base message stands.
            if (propertyName.Equals("CoefficientValue") && CoefficientNo < 5)
            {
                IValidationService validationService = ServiceDirectory.GetService<IValidationService>();

                if (validationService != null)
                {
                    var issue = validationService.ValidateProperty(GetType(), propertyName, GetPropertyValue(propertyName), false, 15);

                    if (issue != null)
                    {
                        ValidationIssueMessageHelper.FormatValidationMessage(issue);

                        // A service issue is formatted first, and its message then replaces any
                        // base message.
                        errorMessage = issue.Message;
                    }
                }
            }

            // A blank or whitespace-only message counts as no error, so the property leaves the
            // set; this keeps OnValidate in step with the latest check of each property.
            if (string.IsNullOrWhiteSpace(errorMessage))
            {
                _propertyErrors.Remove(propertyName);
            }
            else
            {
                _propertyErrors.Add(propertyName);
            }

            return errorMessage;
        }

        protected override bool OnValidate()
        {
            return base.OnValidate() && _propertyErrors.Count == 0;
        }

        private double GetPropertyValue(string propertyName)
        {
            switch (propertyName)
            {
                case "CoefficientNo":
                    return this.CoefficientNo;
                case "CoefficientValue":
                    return this.CoefficientValue;
                default:
                    return double.NaN;
            }
        }

        #endregion
    }

    internal class MotorCoefficientValidationRule : ValidationRule
    {
        public static ValidationResult ValidateMotorCoefficients(EspMotorCatalogSelectorViewModel viewModel)
        {
            var motorCoefficients = viewModel.MotorCoefficients;
            if (motorCoefficients != null)
            {
                foreach (var coefficient in motorCoefficients)
                {
                    // Coefficient number 5 is exempt. For example, values for 1 to 4 with NaN at 5
                    // pass, but NaN at number 3 fails on the first such entry.
                    if (coefficient.CoefficientNo != 5 && DataHelper.IsNaN(coefficient.CoefficientValue))
                    {
                        return new ValidationResult(false, CoreResourceStrings.Validation_MustBeSpecified);
                    }
                }
            }

            return new ValidationResult(true, string.Empty);
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // A null value passes through the cast and is treated as valid; only the group's first
            // item is checked.
            BindingGroup bindingGroup = (BindingGroup)value;

            if (bindingGroup != null)
            {
                object vmObj = bindingGroup.Items[0];
                return ValidateMotorCoefficients((EspMotorCatalogSelectorViewModel)vmObj);
            }

            return new ValidationResult(true, string.Empty);
        }
    }
}
