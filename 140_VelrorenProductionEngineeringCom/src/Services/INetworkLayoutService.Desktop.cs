using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>The layout members that the desktop's network editing actions (063) call.</summary>
    public partial interface INetworkLayoutService
    {
        void SetNodeLocation(DurableId itemId, Point point);

        void SetNodeLocation(ModelItem itemId, Point point, INuTransaction t);

        void SetLinkLocation(ModelItem item, Point point1, Point point2, INuTransaction t);

        /// <summary>The two end points of a link.</summary>
        Point[] GetLinkLocation(DurableId itemId, PositionType positionType = PositionType.Sketch);

        LayoutExtent GetEquipmentExtent(IEnumerable<DurableId> equipmentDurableIds);

        void ShiftLocation(DurableId itemId, Point pixelShift, DurableId baseId, LocationOperationType locationOperationType = LocationOperationType.DrillDown);

        Point GetTopLeftCorner(DurableId[] items);
    }
}
