/*
 * Gives newly added equipment a geographic surface location derived from its destination position
 * in the logical layout. For each node, the position read from the layout service is mapped into
 * geographic coordinates and written into the equipment inside the transaction. The mapping has
 * three cases: both extents invalid, both single points, or neither. The first two cases also
 * adjust the extents, so nodes later in the list are mapped against them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Utility;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Rules
{
    /// <summary>
    /// Sets the geographic location of new equipment from its logical layout position.
    /// </summary>
    public class LogicalNodeSyncToGeographicRule : IDomainRule
    {
        private readonly INetworkLayoutService _layoutService;
        private readonly GeographicExtent _logicalExtent;

        private readonly GeographicExtent _geographicExtent;
        private readonly Network _network;

        private readonly IList<Equipment> _newNodes;
        public LogicalNodeSyncToGeographicRule(Network network, INetworkLayoutService layoutService, GeographicExtent logicalExtent, GeographicExtent geographicExtent, 
            IList<Equipment> newNodes)
        {
            this._network = network;
            this._layoutService = layoutService;
            this._logicalExtent = logicalExtent;
            this._geographicExtent = geographicExtent;
            this._newNodes = newNodes;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            this.HandleNewEquipmentLocation(t);
            return Enumerable.Empty<IDomainRule>();
        }

        /// <summary>
        /// Syncs the new created equipment.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        private void HandleNewEquipmentLocation(INuTransaction transaction)
        {
            foreach (var node in this._newNodes)
            {
                // Destination position of the node in the logical layout; it is the input to every
                // case below.
                var des = this._layoutService.GetNodeLocation(node.DurableId, PositionType.Destination, true);

                //逻辑和地理扩展区域均无效
                var isGeoAndLogicalCodsContainZeroProperty = this._logicalExtent.HasInfinityOrNaN() && this._geographicExtent.HasInfinityOrNaN();
                // Applies only when both extents are invalid: the node is located at (0,0), and
                // the extents are adjusted with its logical position and with (0,0). If just one
                // extent is invalid, the else branch runs instead.
                if (isGeoAndLogicalCodsContainZeroProperty)
                {
                    this.Transaction(transaction, node, 0, 0);
                    NetworkLayoutUtility.AdjustLogicalNetworkLayoutExtent(this._logicalExtent, des.X, des.Y);
                    NetworkLayoutUtility.AdjustGeographicalNetworkLayoutExtent(this._geographicExtent, 0, 0);
                }
                else
                {
                    //两者均是点的情况
                    if (NetworkLayoutUtility.IsExtentAPoint(this._logicalExtent) && NetworkLayoutUtility.IsExtentAPoint(this._geographicExtent))
                    {
                        double x, y;
                        // Both extents are single points: places the node from the logical corner
                        // through des, with the geographic corner as origin. The distance argument
                        // is 1000, where the geographic-to-logical placement uses 100.
                        NetworkLayoutUtility.ProjectToSameAngleWithDefaultDistance(
                            new System.Windows.Point(this._logicalExtent.Minx, this._logicalExtent.Miny),
                            des,
                            new System.Windows.Point(this._geographicExtent.Minx, this._geographicExtent.Miny),
                            out x, out y, 1000); ;
                        this.Transaction(transaction, node, x, y);
                        NetworkLayoutUtility.AdjustLogicalNetworkLayoutExtent(this._logicalExtent, des.X, des.Y);
                        NetworkLayoutUtility.AdjustGeographicalNetworkLayoutExtent(this._geographicExtent, x, y);
                    }
                    else
                    {
                        var startgp = new GeographicPoint(des.X, des.Y);
                        // General case: projects des from the logical into the geographic extent
                        // with offsets 1000 and -1000. This branch does not adjust either extent.
                        var point = NetworkLayoutUtility.Project(startgp, this._logicalExtent, this._geographicExtent, 1000, -1000);
                        this.Transaction(transaction, node, point.X, point.Y);
                    }
                }
            }
        }

        private void Transaction(INuTransaction t, Equipment equipment, double x, double y)
        {
            // Locks the equipment in the transaction before replacing its Location. The same x and
            // y are passed for both coordinate pairs of the new surface location.
            t.Lock(equipment);
            //设备设置为地理坐标
            equipment.Location = _network.CreateSurfaceLocation(x, y, x, y);
        }
    }
}
