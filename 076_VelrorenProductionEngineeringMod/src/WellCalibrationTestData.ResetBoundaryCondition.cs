// Written for the web API (088) and the calibration view (083), which both call it: resetting a
// test's boundary conditions gives each applicable test parameter that has a default in the model
// (reservoir pressure, fluid ratios, ...) that default again.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Linq;

    public partial class WellCalibrationTestData
    {
        public void ResetBoundaryCondition()
        {
            var parameters = WellCalibrationOperation.WellCalibrationParameterProvider.ApplicableTestParameters()
                .Where(parameter => parameter.TestDefaultValueProvider != null);
            foreach (var parameter in parameters)
            {
                var item = GetCalibrationScalarItemFromKey(parameter.ParameterKey) ?? CreateNewScalarItem(parameter.ParameterKey);
                item.DoubleValue = parameter.TestDefaultValueProvider.DefaultValue;
            }
        }
    }
}
