/*
 * Gives new flowlines a two-point geographic line built from the surface locations of the
 * equipment they connect to. Execute builds one line per flowline and writes it through
 * FlowlineGeographicalHelper within the transaction. For each flowline it changes, it also returns
 * a ConnectedEndPointsSharePhysicalLocationRule as a follow-on rule. A flowline with equipment at
 * both ends gets a straight line between them unless it already has exactly two surveys. One with
 * equipment at a single end gets a fixed diagonal stub; all others are left alone.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Rules
{
    /// <summary>
    /// Sets the geographic position of new flowlines from the equipment they are connected to.
    /// </summary>
    public class LogicalFlowlineSyncToGeographicRule : IDomainRule
    {
        private readonly IList<Flowline> _newFlowlines;
        public LogicalFlowlineSyncToGeographicRule(IList<Flowline> newFlowlines)
        {
            this._newFlowlines = newFlowlines;
        }
        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            if (!this._newFlowlines.Any())
            {
                return Enumerable.Empty<IDomainRule>();
            }
            var result = new List<IDomainRule>();
            foreach (var flowline in this._newFlowlines)
            {


                // Start equipment comes from the first incoming connection and end equipment from
                // the first outgoing one; further connections are not used.
                var startEquipment = flowline.ConnectionsTo.Any() ? flowline.ConnectionsTo.First().StartEquipment : null;
                var endEquipment = flowline.ConnectionsFrom.Any() ? flowline.ConnectionsFrom.First().EndEquipment : null;
                GeographicLine newGeographicalLine;

                // Both ends connected and the survey count is not exactly 2, so the line is
                // rebuilt between the two equipment locations. With exactly 2 surveys the else
                // branch runs; it returns null when both ends are connected, so the existing line
                // stays.
                if (startEquipment != null
                    && endEquipment != null
                    && flowline.SimpleGeographicSurveys.Count != 2)
                {
                    newGeographicalLine = this.CreateGeographicalLine(startEquipment, endEquipment);
                }
                else
                {
                    newGeographicalLine = GetGeographicalLine(startEquipment, endEquipment);
                }

                // A null line leaves the flowline unchanged and adds no follow-on rule. That
                // happens with no SurfaceLocation, or with both or neither end connected outside
                // the branch above.
                if (newGeographicalLine != null)
                {
                    FlowlineGeographicalHelper.SetFlowlinePosition(t, flowline, newGeographicalLine, null, null);
                    result.Add(new ConnectedEndPointsSharePhysicalLocationRule(flowline, null));
                }
            }
            return result;
        }

        /// <summary>
        /// 两端都未连接或都已连接Equipment时返回null；
        /// 只有一端连接Equipment时，以该设备位置为端点，沿45度方向偏移生成管线
        /// </summary>
        private static GeographicLine GetGeographicalLine(Equipment startEquipment, Equipment endEquipment)
        {
            // Exactly one end must be connected; neither or both returns null.
            if (startEquipment == null && endEquipment == null) return null;
            if (startEquipment != null && endEquipment != null) return null;
            //设相邻两点方位角是45度
            var endPointToEquipmentX = 200*System.Math.Sin(Angle(45));
            var endPointToEquipmentY = 200*System.Math.Sin(Angle(45));
            double startPointX, startPointY, endPointX, endPointY;
            //如果startEquipment不为空，则类似绘制
            if (startEquipment != null)
            {
                //要求设备一定有
                var startSurvey = startEquipment.Location as SurfaceLocation;
                if (startSurvey == null) return null;
                startPointX = startSurvey.Longitude;
                startPointY = startSurvey.Latitude;
                endPointX = startPointX + endPointToEquipmentX;
                endPointY = startPointY - endPointToEquipmentY;
            }
            else
            {
                var endSurvey = endEquipment.Location as SurfaceLocation;
                if (endSurvey == null) return null;
                endPointX = endSurvey.Longitude;
                endPointY = endSurvey.Latitude;
                startPointX = endPointX + endPointToEquipmentX;
                // Only the end is connected, so the same offset is applied from the end equipment
                // and the free start lies at its X + 141.42, Y − 141.42.
                startPointY = endPointY - endPointToEquipmentY;
            }
            var geographicalLine = new GeographicLine(new GeographicPoint[]
                {
                    new GeographicPoint(startPointX, startPointY) {GeographicType = GeographicPointType.Start},
                    new GeographicPoint(endPointX, endPointY) {GeographicType = GeographicPointType.End}
                });
            return geographicalLine;
        }

        /// <summary>
        /// 角度转弧度
        /// </summary>
        static float Angle(float angle)
        {
            // Converts degrees to radians in double and narrows to float, so 45 gives about
            // 0.785398.
            return (float)(System.Math.PI / 180 * angle);
        }

        /// <summary>
        /// Builds a straight two-point line from the start equipment's surface location to the end
        /// equipment's. It returns null if either equipment's Location is not a SurfaceLocation.
        /// </summary>
        private GeographicLine CreateGeographicalLine(Equipment start, Equipment end)
        {
            //获取站点位置
            //SurfaceLocation for Equipment
            var startLocation = start.Location as SurfaceLocation;
            if (startLocation == null) return null;
            var endLocation = end.Location as SurfaceLocation;
            if (endLocation == null) return null;
            var start_longitude = startLocation.Longitude;
            var start_latitude = startLocation.Latitude;
            var end_longitude = endLocation.Longitude;
            var end_latitude = endLocation.Latitude;

            return new GeographicLine(new GeographicPoint[]
                {
                    new GeographicPoint(start_longitude, start_latitude) {GeographicType = GeographicPointType.Start},
                    new GeographicPoint(end_longitude, end_latitude) {GeographicType = GeographicPointType.End}
                });

        }
    }
}
