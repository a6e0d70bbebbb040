/*
 * Declares a link between start and end Equipment, each with an int port, a Network reference, and
 * a get-only collection of MeasurementPoint items.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IConnection
    {
        Equipment EndEquipment { get; set; }
        int EndPort { get; set; }
        IDomainObjectCollection<MeasurementPoint> Measurements { get; }
        Network Network { get; set; }
        Equipment StartEquipment { get; set; }
        int StartPort { get; set; }
    }
}
