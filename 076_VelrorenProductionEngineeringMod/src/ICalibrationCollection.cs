/*
 * Declares a get-only collection of CalibrationPoint items and a settable
 * CalibrationPointDataType.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICalibrationCollection
    {
        IDomainObjectCollection<CalibrationPoint> Points { get; }
        CalibrationPointDataType PointType { get; set; }
    }
}
