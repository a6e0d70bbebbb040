/*
 * Places newly added equipment and flowlines in the logical layout by mapping their geographic
 * coordinates through two extents, one geographic and one logical. Execute handles equipment first
 * and flowlines second, so flowlines are projected against extents that already include the new
 * equipment. Each placement is recorded through the layout service inside the given transaction.
 * The extents are then passed with the placed coordinates to the NetworkLayoutUtility adjust
 * helpers, so later items in the same run see the updated extents. The mapping case depends on the
 * extents: an invalid logical extent gets fixed coordinates, two single-point extents get a
 * fixed-distance projection from the extent corners, and any other extents get a direct
 * projection.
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
    /// Syncs the logical layout positions of new equipment and flowlines from their geographic locations.
    /// </summary>
    public class GeographicSyncToLogicalRule : IDomainRule
    {
        private readonly INetworkLayoutService _layoutService;
        /// <summary>
        /// Logical layout extent. It is read to choose the placement case and is adjusted after
        /// every item placed, so its value changes during one Execute run.
        /// </summary>
        private readonly GeographicExtent _logicalExtent;
        /// <summary>
        /// Geographic extent paired with _logicalExtent. Every projection maps between these two,
        /// and it is adjusted together with the logical extent.
        /// </summary>
        private readonly GeographicExtent _geographicExtent;
        private readonly IList<Flowline> _newFlowlines;
        private readonly IList<Equipment> _newNodes;

        public GeographicSyncToLogicalRule(INetworkLayoutService layoutService, GeographicExtent logicalExtent,
            GeographicExtent geographicExtent, IList<Equipment> newNodes, IList<Flowline> newFlowlines)
        {
            this._layoutService = layoutService;
            this._logicalExtent = logicalExtent;
            this._geographicExtent = geographicExtent;
            this._newNodes = newNodes;
            this._newFlowlines = newFlowlines;
        }

        /// <summary>
        /// Because of yield break this is an iterator, so nothing below runs until the caller
        /// enumerates the result; it yields no follow-on rules.
        /// </summary>
        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            HandleNewEquipments(t);
            HandleNewFlowlines(t);
            yield break;
        }

        /// <summary>
        /// 判断mapExtent中心与给定点的距离是否超过10000
        /// </summary>
        private static bool IsMapExtentCloseToEditExtent(GeographicExtent mapExtent, GeographicPoint a)
        {
            GeographicPoint c1 = mapExtent.GetCenter();
            var distance = NetworkLayoutUtility.GetDistanceBetween(c1.ToPoint(), a.ToPoint());
            // True only when the measured distance is strictly over 10000, and exactly 10000
            // returns false. HandleNewEquipments treats true as "projected too far from the
            // logical center" and replaces the point.
            return distance > 10000;
        }

        /// <summary>
        /// 获取需要事务记录的管线起点和终点的逻辑坐标。
        /// 两端均已连接设备、或没有地理测点时不处理（保持NaN）。
        /// （1）逻辑扩展区域无效时，起点使用默认坐标，终点按地理方向投影。
        /// （2）逻辑和地理扩展区域都是一个点时，以未连接的一端为准投影。
        /// （3）其他情况按扩展区域投影起止点。
        /// </summary>
        private void GetPointLocationsToTransaction(Flowline flowline, out double geographicPointX, out double geographicPointY, out double logicalPointX, out double logicalPointY, out SimpleGeographicSurvey fromSurvey, out SimpleGeographicSurvey toSurvey)
        {
            //初始化
            geographicPointX = double.NaN;
            // NaN marks "nothing to write". HandleNewFlowlines writes a flowline only when all
            // four outputs are numbers and both surveys are non-null, so every early return below
            // leaves the flowline untouched.
            geographicPointY = double.NaN;
            logicalPointX = double.NaN;
            logicalPointY = double.NaN;
            fromSurvey = null;
            toSurvey = null;

            //滤除两端已连接的情况
            var startEquipment = flowline.ConnectionsTo.Any() ? flowline.ConnectionsTo.First().StartEquipment : null;
            // The start end counts as connected through the first incoming connection's
            // StartEquipment, and the end through the first outgoing connection's EndEquipment;
            // further connections are not looked at.
            var endEquipment = flowline.ConnectionsFrom.Any() ? flowline.ConnectionsFrom.First().EndEquipment : null;
            var isConnected = (startEquipment != null && endEquipment != null);
            // Both ends have equipment, so the method returns with NaN coordinates and null
            // surveys.
            if (isConnected)
            {
                return;
            }

            // Ordering by Id makes the lowest-Id survey the start and the highest-Id survey the
            // end. With one survey both refer to the same object; with none both are null and the
            // method returns.
            var allGeographicalSurveys = flowline.SimpleGeographicSurveys.OrderBy(x => x.Id).ToList();
            fromSurvey = allGeographicalSurveys.FirstOrDefault();
            toSurvey = allGeographicalSurveys.LastOrDefault();
            if (fromSurvey == null || toSurvey == null)
                return;

            //（1）逻辑扩展区域无效
            var isNoValidLogicalPoint = this._logicalExtent.HasInfinityOrNaN();
            if (isNoValidLogicalPoint)
            {
                // Invalid logical extent: the start is pinned at (50,50). The end comes from
                // ProjectToSameAngleWithDefaultDistance, given the from and to survey coordinates,
                // (50,50) as origin and 100 as distance argument.
                geographicPointX = 50;
                geographicPointY = 50;
                NetworkLayoutUtility.ProjectToSameAngleWithDefaultDistance(
                new System.Windows.Point(fromSurvey.Longitude, fromSurvey.Latitude),
                new System.Windows.Point(toSurvey.Longitude, toSurvey.Latitude),
                new System.Windows.Point(geographicPointX, geographicPointY),
                out logicalPointX, out logicalPointY, 100);
            }
            else
            {
                //（2）逻辑和地理扩展区域都是一个点
                var isLayoutAPoint = NetworkLayoutUtility.IsExtentAPoint(this._logicalExtent) && NetworkLayoutUtility.IsExtentAPoint(this._geographicExtent);
                // If both connection lists are non-empty while an end still lacks equipment,
                // neither branch below returns, and the general projection after this block is
                // used.
                if (isLayoutAPoint)
                {
                    // No incoming connection, so the start end is free. The from survey is placed
                    // from the extent corners into the first output pair, and the to survey is
                    // projected afterwards into the second pair.
                    if (!flowline.ConnectionsTo.Any())
                    {
                        CorrectLocationsForNotConnectedWhenLayoutExtentAPoint(out geographicPointX, out geographicPointY, out logicalPointX, out logicalPointY, fromSurvey, toSurvey);
                        return;
                    }
                    if (!flowline.ConnectionsFrom.Any())
                    {
                        // The end is free. Output pairs and surveys are passed swapped, so the to
                        // survey is placed from the corners into the end pair, and the from survey
                        // is projected into the start pair.
                        CorrectLocationsForNotConnectedWhenLayoutExtentAPoint(out logicalPointX, out logicalPointY, out geographicPointX, out geographicPointY, toSurvey, fromSurvey);
                        return;
                    }
                   
                }

                //（3）其他情况按扩展区域投影起止点
                var gStart = new GeographicPoint((fromSurvey).Longitude, (fromSurvey).Latitude);
                var gEnd = new GeographicPoint((toSurvey).Longitude, (toSurvey).Latitude);
                // Maps each survey end from _geographicExtent to _logicalExtent with offsets 0, 0,
                // where equipment placement uses 100, -100. The first output pair gets the start
                // and the second pair the end, which is how HandleNewFlowlines reads them.
                var startPoint = NetworkLayoutUtility.Project(gStart, _geographicExtent, _logicalExtent, 0, 0);
                var endPoint = NetworkLayoutUtility.Project(gEnd, _geographicExtent, _logicalExtent, 0, 0);
                geographicPointX = startPoint.X;
                geographicPointY = startPoint.Y;
                logicalPointX = endPoint.X;
                logicalPointY = endPoint.Y;
            }
        }

        /// <summary>
        /// Used when both extents are single points. The first survey is placed relative to the
        /// extent corners (Minx, Miny) with distance argument 100. Both extents are adjusted with
        /// that placement, and only then is the second survey projected. The first out pair
        /// receives the placed end and the second out pair the projected end.
        /// </summary>
        private void CorrectLocationsForNotConnectedWhenLayoutExtentAPoint(out double startGeographicPointX,
            out double startGeographicPointY, out double endGeographicPointX, out double endGeographicPointY,
            SimpleGeographicSurvey startSurvey, SimpleGeographicSurvey endSurvey)
        {
            NetworkLayoutUtility.ProjectToSameAngleWithDefaultDistance(
                             new System.Windows.Point(this._geographicExtent.Minx, this._geographicExtent.Miny),
                             new System.Windows.Point(startSurvey.Longitude, startSurvey.Latitude),
                             new System.Windows.Point(this._logicalExtent.Minx, this._logicalExtent.Miny),
                             out startGeographicPointX,
                             out startGeographicPointY,
                             100);

            // Must run before the Project call below, because that projection reads the extents
            // adjusted here.
            NetworkLayoutUtility.AdjustGeographicalNetworkLayoutExtent(this._geographicExtent, startSurvey.Longitude, startSurvey.Latitude);
            NetworkLayoutUtility.AdjustLogicalNetworkLayoutExtent(this._logicalExtent, startGeographicPointX, startGeographicPointY);
            var gEnd = new GeographicPoint((endSurvey).Longitude, (endSurvey).Latitude);
            var endPoint = NetworkLayoutUtility.Project(gEnd, _geographicExtent, _logicalExtent, 0, 0);
            endGeographicPointX = endPoint.X;
            endGeographicPointY = endPoint.Y;
        }

        /// <summary>
        /// Syncs the new created flow lines.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        private void HandleNewFlowlines(INuTransaction transaction)
        {
            // Each written flowline adjusts the extents, so the order of _newFlowlines affects
            // where later flowlines land.
            foreach (var flowline in _newFlowlines)
            {
                double gStartX;
                double gStartY;
                double lStartX;
                double lStartY;
                SimpleGeographicSurvey startSurvey;
                SimpleGeographicSurvey endSurvey;
                // gStartX/gStartY receive the start point's logical coordinates and
                // lStartX/lStartY the end point's. Both pairs go to SetLinkLocation in that order.
                this.GetPointLocationsToTransaction(flowline, out gStartX, out gStartY, out lStartX, out lStartY, out startSurvey, out endSurvey);
                //所有需要修改的情况
                if (!double.IsNaN(gStartX) && !double.IsNaN(gStartY) && !double.IsNaN(lStartX) && !double.IsNaN(lStartY) && startSurvey != null && endSurvey != null)
                {
                    this._layoutService.SetLinkLocation(flowline, new Point(gStartX, gStartY), new Point(lStartX, lStartY), transaction);
                    // After the link is recorded, both survey ends go into the geographic extent
                    // and both placed ends into the logical extent.
                    NetworkLayoutUtility.AdjustGeographicalNetworkLayoutExtent(this._geographicExtent, startSurvey.Longitude, startSurvey.Latitude);
                    NetworkLayoutUtility.AdjustGeographicalNetworkLayoutExtent(this._geographicExtent, endSurvey.Longitude, endSurvey.Latitude);
                    NetworkLayoutUtility.AdjustLogicalNetworkLayoutExtent(this._logicalExtent, gStartX, gStartY);
                    NetworkLayoutUtility.AdjustLogicalNetworkLayoutExtent(this._logicalExtent, lStartX, lStartY);
                }
            }
        }

        /// <summary>
        /// Syncs the new created equipment.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        private void HandleNewEquipments(INuTransaction transaction)
        {
            foreach (var node in _newNodes)
            {
                // Equipment without a SurfaceLocation has no coordinates to map and is skipped.
                if (!(node.Location is SurfaceLocation))
                    continue;

                var location = (SurfaceLocation)(node.Location);
                //（1）逻辑扩展区域无效时使用默认坐标
                var isPointMapExtent = this._logicalExtent.HasInfinityOrNaN();
                if (isPointMapExtent)
                {
                    // Invalid logical extent: the node is placed at fixed (30,40). Unlike the
                    // other branches, the geographic extent here is adjusted from
                    // PhysicalLongitude and PhysicalLatitude rather than Longitude and Latitude.
                    this._layoutService.SetNodeLocation(node, new System.Windows.Point(30, 40), transaction);
                    NetworkLayoutUtility.AdjustLogicalNetworkLayoutExtent(this._logicalExtent, 30, 40);
                    NetworkLayoutUtility.AdjustGeographicalNetworkLayoutExtent(this._geographicExtent,
                        location.PhysicalLongitude,
                        location.PhysicalLatitude);
                }
                else
                {
                    // Both extents are single points: the node is placed relative to the two
                    // extent corners, with its Longitude/Latitude and distance argument 100.
                    if (NetworkLayoutUtility.IsExtentAPoint(this._logicalExtent) && NetworkLayoutUtility.IsExtentAPoint(this._geographicExtent))
                    {
                        double x, y;
                        NetworkLayoutUtility.ProjectToSameAngleWithDefaultDistance(
                            new System.Windows.Point(this._geographicExtent.Minx, this._geographicExtent.Miny),
                            new System.Windows.Point(location.Longitude, location.Latitude),
                            new System.Windows.Point(this._logicalExtent.Minx, this._logicalExtent.Miny),
                            out x,
                            out y,
                            100);
                        this._layoutService.SetNodeLocation(node, new Point(x, y), transaction);
                        NetworkLayoutUtility.AdjustLogicalNetworkLayoutExtent(this._logicalExtent, x, y);
                        NetworkLayoutUtility.AdjustGeographicalNetworkLayoutExtent(this._geographicExtent, location.Longitude,
                            location.Latitude);
                    }
                    else
                    {
                        var startgp = new GeographicPoint(location.Longitude, location.Latitude);
                        // General case: projects the location from the geographic to the logical
                        // extent with offsets 100 and -100.
                        var point = NetworkLayoutUtility.Project(startgp, this._geographicExtent, this._logicalExtent, 100, -100);

                        //投影点距离逻辑区域中心过远时，改为按默认距离放置
                        if (IsMapExtentCloseToEditExtent(this._logicalExtent, point))
                        {
                            double x, y;
                            // The projection landed more than 10000 from the logical center. p1
                            // takes the center's X with the point's Y, and p2 takes the point's X
                            // with the center's Y. For center (0,0) and point (30000,40000) that
                            // gives p1 (0,40000) and p2 (30000,0), which go with the center and
                            // distance argument 10000 to compute the replacement point.
                            var c1 = this._logicalExtent.GetCenter();
                            Point c2 = point.ToPoint();
                            var p1 = new System.Windows.Point(c1.ToPoint().X, c2.Y);
                            var p2 = new System.Windows.Point(c2.X, c1.ToPoint().Y);
                            NetworkLayoutUtility.ProjectToSameAngleWithDefaultDistance(p1, p2, c1.ToPoint(), out x, out y, 10000);
                            point.X = x;
                            point.Y = y;
                        }
                        // Whichever point was chosen is recorded and both extents adjusted before
                        // the next node, so later nodes are projected against extents that include
                        // this one.
                        this._layoutService.SetNodeLocation(node, new Point(point.X, point.Y), transaction);
                        NetworkLayoutUtility.AdjustLogicalNetworkLayoutExtent(this._logicalExtent, point.X, point.Y);
                        NetworkLayoutUtility.AdjustGeographicalNetworkLayoutExtent(this._geographicExtent, location.Longitude,
                            location.Latitude);
                    }
                }
            }
        }
    }
}
