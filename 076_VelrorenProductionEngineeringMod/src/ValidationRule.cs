namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Validation rules for properties
    /// </summary>
    public class ValidationRule
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ValidationRule()
        {
            GreaterThan = double.NaN;
            GreaterThanOrEqualTo = double.NaN;
            LessThan = double.NaN;
            LessThanOrEqualTo = double.NaN;
            Required = false;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="originalRule">Original rule to be copied</param>
        public ValidationRule(ValidationRule originalRule)
        {
            DisplayPropertyName = originalRule.DisplayPropertyName;
            GreaterThan = originalRule.GreaterThan;
            GreaterThanOrEqualTo = originalRule.GreaterThanOrEqualTo;
            LessThanOrEqualTo = originalRule.LessThanOrEqualTo;
            LessThan = originalRule.LessThan;
            Required = originalRule.Required;
            UnitMeasurement = originalRule.UnitMeasurement;
            NumberOfSignificantDigits = originalRule.NumberOfSignificantDigits;
        }

        #region Properties
        /// <summary>
        /// Greater Than operator that compares a constant value with the value of the property sent for validation
        /// </summary>
        public double GreaterThan { get; set; }

        /// <summary>
        /// Greater Than OR EQUAL TO operator that compares a constant value with the value of the property sent for validation
        /// </summary>
        public double GreaterThanOrEqualTo { get; set; }

        /// <summary>
        /// Less than operator that compares a constant value with the value of the property sent for validation
        /// </summary>
        public double LessThan { get; set; }

        /// <summary>
        /// Less Than OR EQUAL TO operator that compare a constant value with the value of the property sent for validation
        /// </summary>
        public double LessThanOrEqualTo { get; set; }

        /// <summary>
        /// Used when a specified property must be passed to the instance of the class.
        /// </summary>
        public bool Required { get; set; }

        /// <summary>
        /// Property to display while showing a message.
        /// </summary>
        public string DisplayPropertyName { get; set; }

        /// <summary>
        /// The measurement unit for range, eg, "Length", "Pressure"
        /// </summary>
        public string UnitMeasurement { get; set; }

        /// <summary>
        /// Significant digits for number of it
        /// </summary>
        public int NumberOfSignificantDigits { get; set; }
        #endregion

    }
}
