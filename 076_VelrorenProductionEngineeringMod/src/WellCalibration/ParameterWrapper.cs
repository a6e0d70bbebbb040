/*
 * Carries one well-calibration parameter's key, display name, unit and validation rule plus
 * optional providers. Two factories split the kinds: calibration wrappers get initial-value and
 * min/max providers, test wrappers get a test default-value provider, and each leaves the other
 * kind's providers null.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public class ParameterWrapper
    {
        public static ParameterWrapper NewCalibrationParameterWrapper(string propertyName, string reportingDisplay, string reportingUnit, ValidationRule validationMethod = null, IInitialValueProvider valueProvider = null, IMinMaxValueProvider minmaxProvider = null)
        {
            return new ParameterWrapper(propertyName, reportingDisplay, reportingUnit, validationMethod, valueProvider, minmaxProvider);
        }

        public static ParameterWrapper NewTestParameterWrapper(string propertyKey, string propertyDisplayName, string measurement, ValidationRule rule = null, ITestDefaultValueProvider testDefaultValueProvider = null)
        {
            var wrapper = new ParameterWrapper(propertyKey, propertyDisplayName, measurement, rule);
            wrapper.TestDefaultValueProvider = testDefaultValueProvider;
            return wrapper;
        }

        public string PropertyKey { get; }

        public string PropertyDisplayName { get; }

        public string Measurement { get; }

        public ValidationRule Rule { get; }

        /// <summary>
        /// Only this provider has a setter, which NewTestParameterWrapper uses after construction.
        /// </summary>
        public ITestDefaultValueProvider TestDefaultValueProvider { get; set; }

        public IInitialValueProvider InitialValueProvider { get; }

        public IMinMaxValueProvider MinMaxValueProvider { get; }

        private ParameterWrapper(string propertyKey, string propertyDisplayName, string measurement, ValidationRule rule = null, IInitialValueProvider initialValueProvider = null, IMinMaxValueProvider minMaxValueProvider = null)
        {
            PropertyKey = propertyKey;
            PropertyDisplayName = propertyDisplayName;
            Measurement = measurement;
            Rule = rule;

            // The rule object passed in is changed in place to carry this parameter's display name
            // and unit, so a rule instance given to several wrappers keeps only the last one's
            // values.
            if (Rule != null)
            {
                Rule.DisplayPropertyName = propertyDisplayName;
                Rule.UnitMeasurement = measurement;
            }

            InitialValueProvider = initialValueProvider;
            MinMaxValueProvider = minMaxValueProvider;
        }
    }
}
