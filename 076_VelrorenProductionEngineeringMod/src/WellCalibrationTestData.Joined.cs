// Written for the build: what the calibration operation and its test parameter provider call on the
// test data and its items: a new scalar item or parameter factor of a parameter key, owned by the
// test data; a scalar item is an object with a parameter key (the provider deletes orphans by key).
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    public partial class WellCalibrationTestData
    {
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

    public partial class WellCalibrationScalarItem : IObjectWithParameterKey
    {
    }
}
