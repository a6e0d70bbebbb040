// Written for the build: what the calibration operation, its keyword writers, validator and
// parameter providers call on the test data and its items: a new scalar item or parameter factor of
// a parameter key, owned by the test data; lookups of items and factors by parameter key (a property
// key, with the named item's id where there is one); the test's name (the operation's unique name of
// its date); the calibration property that an item's or factor's parameter key names in the
// operation's parameter provider. Items, factors and parameters are objects with a parameter key
// (the providers delete orphans by key).
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;

    public partial class WellCalibrationTestData : ICalibrationTestDataKeywordWriter
    {
        private bool isIntake = true;

        // A stored test is the measured one; CalibrationNormalizedTestDataKeywordWriter is the other.
        public bool IsNormalizedTest => false;

        // Which end of the pump the keyword provider reads a pressure and temperature pair at; it
        // starts at the intake, as the normalized test's writer does.
        public bool IsIntake
        {
            get { return isIntake; }
            set { isIntake = value; }
        }

        public string GetTestName()
        {
            string name;
            return WellCalibrationOperation.GenerateUniqueNames().TryGetValue(this, out name) ? name : string.Empty;
        }

        // The results of a test are stored under its name.
        public string GetResultTestName() => GetTestName();

        public WellCalibrationScalarItem GetCalibrationScalarItemFromKey(string parameterKey)
        {
            return TestDataPoints.FirstOrDefault(item => item.ParameterKey == parameterKey);
        }

        public WellCalibrationScalarItem GetCalibrationScalarItemFromPropertyKey(string propertyKey)
        {
            return TestDataPoints.FirstOrDefault(item => WellCalibrationPropertyKey.GetPropertyFromParameterKey(item) == propertyKey);
        }

        public WellCalibrationScalarItem GetCalibrationScalarItemFromPropertyKeyAndNamedItem(string propertyKey, NamedItem namedItem)
        {
            return GetCalibrationScalarItemFromKey(WellCalibrationPropertyKey.GenerateParameterKey(propertyKey, namedItem));
        }

        public WellCalibrationParameterFactor GetCalibrationParameterFromKey(string parameterKey)
        {
            return ParameterFactors.FirstOrDefault(factor => factor.ParameterKey == parameterKey);
        }

        // The test's items whose parameter applies to the well as it is now.
        public IEnumerable<WellCalibrationScalarItem> ApplicableTestDataPoints()
        {
            var keys = new HashSet<string>(WellCalibrationOperation.WellCalibrationParameterProvider.ApplicableTestParameters().Select(p => p.ParameterKey));
            return TestDataPoints.Where(item => keys.Contains(item.ParameterKey)).ToList();
        }

        /// <summary>
        /// The initial, minimum and maximum of this test's factor for the back-pressure constant C of
        /// the item; NaN where the test has none. Nothing in the model says more of the value the
        /// keyword writers want here, so it is the factor's own.
        /// </summary>
        public (double Initial, double Min, double Max) ConstantCValue(NamedItem item)
        {
            var factor = GetCalibrationParameterFromKey(WellCalibrationPropertyKey.GenerateParameterKey(BackPressureCompletionModel.PROP_B_Coefficient, item));
            return factor == null ? (double.NaN, double.NaN, double.NaN) : (factor.InitialValue, factor.MinValue, factor.MaxValue);
        }

        public WellCalibrationScalarItem CreateNewScalarItem(string parameterKey)
        {
            var item = FacadeAccessor.Create<WellCalibrationScalarItem>(DataSource);
            item.ParameterKey = parameterKey;
            item.WellCalibrationTestData = this;
            return item;
        }

        public WellCalibrationParameterFactor CreateNewParameterFactor(string parameterKey)
        {
            var factor = FacadeAccessor.Create<WellCalibrationParameterFactor>(DataSource);
            factor.ParameterKey = parameterKey;
            factor.WellCalibrationTestData = this;
            return factor;
        }
    }

    public partial class WellCalibrationScalarItem : IObjectWithParameterKey, IParameterWithCalibrationParameterProperty
    {
        public WellCalibrationParameterProperty WellCalibrationParameterProperty =>
            WellCalibrationTestData.WellCalibrationOperation.WellCalibrationParameterProvider?.GetTestParameterPropertyFromKey(ParameterKey);
    }

    public partial class WellCalibrationParameterFactor : IObjectWithParameterKey, IParameterWithCalibrationParameterProperty
    {
        public WellCalibrationParameterProperty WellCalibrationParameterProperty =>
            WellCalibrationTestData.WellCalibrationOperation.WellCalibrationParameterProvider?.GetCalibrationParameterPropertyFromKey(ParameterKey);

        public string Measurement => WellCalibrationParameterProperty?.Measurement;

        public WellCalibrationPropertyKey GetWellCalibrationPropertyKey() => WellCalibrationParameterProperty?.WellCalibrationPropertyKey;

        /// <summary>
        /// Called by the operation when the factor is deleted. The factor keeps nothing outside its
        /// own row, and nothing in the model says what else a deleted factor changes, so there is
        /// nothing to do.
        /// </summary>
        public void OnDeleted()
        {
        }
    }

    public partial class WellCalibrationParameter : IObjectWithParameterKey
    {
    }
}
