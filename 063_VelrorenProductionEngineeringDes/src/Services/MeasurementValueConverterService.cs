using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// Shows an SI value of a measurement in the current UI unit system, as the chart series of
    /// 087 label their points (missing from every part).
    /// </summary>
    internal class MeasurementValueConverterService : IMeasurementValueConverterService
    {
        public (string valueStr, string measurementUnitStr) ConvertToString(double value, string measurement)
        {
            var settings = ServiceDirectory.GetService<IUnitServiceSettings>();
            return (UnitsHelper.ToString(UnitsHelper.ConvertToDisplayValue(settings, measurement, value)),
                UnitsHelper.ConvertToDisplayUnit(settings, measurement));
        }
    }
}
