/*
 * Declares one point as a Value at a Pressure and Temperature, with a Collection reference of type
 * CalibrationCollection, whose Points holds these items.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICalibrationPoint
    {
        CalibrationCollection Collection { get; set; }
        double Pressure { get; set; }
        double Temperature { get; set; }
        double Value { get; set; }
    }
}
