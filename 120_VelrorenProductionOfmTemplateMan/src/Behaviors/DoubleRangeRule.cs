namespace Velroren.Production.Ofm.TemplateManager.Behaviors
{
    using System.Globalization;
    using System.Windows.Controls;

    /// <summary>
    /// Validates that a value lies strictly within a range
    /// </summary>
    public class DoubleRangeRule : ValidationRule
    {
        /// <summary>
        /// Gets or sets Min
        /// </summary>
        public double Min { get; set; }

        /// <summary>
        /// Gets or sets Max
        /// </summary>
        public double Max { get; set; }

        /// <summary>
        /// Test if the passed parameter is valid, within the range: max > min
        /// </summary>
        /// <param name="value">The input to check for validity. </param><param name="cultureInfo">The culture of the binding. </param>
        /// <returns>
        /// If the input is valid, returns <see cref="F:System.Windows.Controls.ValidationResult.ValidResult"/> returns <see cref="P:System.Windows.Controls.ValidationResult.ErrorContent"/> as the error message to display.
        /// </returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // An empty or null string keeps 0.0, so empty input passes only when 0 lies strictly
            // between Min and Max.
            var doubleValue = 0.0;
            try
            {
                // A non-string value throws an invalid cast here and is reported through the catch
                // as an error.
                string s = (string)value;
                if (!string.IsNullOrEmpty(s))
                {
                    // Parses with the current thread culture, not the binding's cultureInfo, so
                    // the decimal separator follows the machine setting.
                    doubleValue = double.Parse(s);
                }
            }
            catch (System.Exception e)
            {
                return new ValidationResult(false, "Illegal characters or " + e.Message);
            }

            // Both bounds are exclusive: with Min 0 and Max 100, 0 and 100 fail while 0.5 and 99.9
            // pass.
            if (doubleValue <= Min || doubleValue >= Max)
            {
                return new ValidationResult(false, "Please enter value within " + Min + " - " + Max + ".");
            }

            return ValidationResult.ValidResult;
        }
    }
}
