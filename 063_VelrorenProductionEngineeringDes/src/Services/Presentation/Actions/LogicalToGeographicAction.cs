using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.GISNetwork.Services;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    /// <summary>
    /// Represents an action that moves equipment and flowlines from schematic/logical layout to geographic layout.
    /// </summary>
    public class LogicalToGeographicAction : IDomainAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalToGeographicAction"/> class.
        /// </summary>
        /// <param name="network">The target network.</param>
        /// <param name="clusterEngine">Cluster engine that populates clusters from equipment</param>
        /// <param name="minx">The minimum X.</param>
        /// <param name="miny">The minimum Y.</param>
        /// <param name="maxx">The maximum X.</param>
        /// <param name="maxy">The maximum Y.</param>
        public LogicalToGeographicAction(Network network, IGeographicClusterEngine<Equipment> clusterEngine, double minx, double miny, double maxx, double maxy)
			: this(network, clusterEngine, minx, miny, maxx, maxy, ServiceDirectory.GetService<IPositionServiceFactory>().CreateNetworkLayoutService(network.DefaultView))
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LogicalToGeographicAction"/> class.
		/// </summary>
		/// <param name="network">The network.</param>
		/// <param name="clusterEngine">Cluster engine that clusters equipments</param>
		/// <param name="minx">The minimum X.</param>
		/// <param name="miny">The minimum Y.</param>
		/// <param name="maxx">The maximum X.</param>
		/// <param name="maxy">The maximum Y.</param>
		/// <param name="networkLayoutService">The network layout service.</param>
		public LogicalToGeographicAction(Network network, IGeographicClusterEngine<Equipment> clusterEngine, double minx, double miny, double maxx, double maxy, INetworkLayoutService networkLayoutService)
        {
            // The target extent keeps no reference system; it only frames the projection output,
            // and the schematic side is computed later per Execute call.
            _layoutExtent = new GeographicExtent(null, minx, miny, maxx, maxy);
            _network = network;
			_clusterEngine = clusterEngine;
			m_networkLayoutService = networkLayoutService;
        }

        /// <summary>
        /// Executes an action with the specified transaction.
        /// </summary>
        /// <param name="t">The transaction.</param>
        /// <returns>The collection of <see cref="IDomainRule"/>.</returns>
        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // The extent is created in both constructors, so this branch only guards against later
            // changes.
            if (_layoutExtent == null)
            {
                return Enumerable.Empty<IDomainRule>();
            }
            
            //only move not-basic
            var riser = FacadeAccessor.GetAll<WellHead>(_network.Model.DataSource).Where(o => o.IsBuiltinTemplate);
            
            // Built-in well head templates are excluded, so they never move and never take part in
            // extents, clusters or returned rules.
            var allEquipment = _network.Equipment.Except(riser).ToList();

            if (!allEquipment.Any())
            {
                return Enumerable.Empty<IDomainRule>();
            }

			//Flowline and equipment is moved in seperate manner
	        var flowlines = allEquipment.OfType<Flowline>().ToList();
			// Flowlines are positioned from their connected equipment, so they are split off and
			// laid out after the equipment has moved.
			var nonFlowlineEquipment = allEquipment.Except(flowlines).ToList();

			//Get the schamatic extent of items
			_elementExtent = m_networkLayoutService.GetEquipmentExtent(nonFlowlineEquipment.Select(x => x.DurableId));
	        
			// The source extent has to be fixed before any item moves, because every projection in
			// this call maps from it. Moving first would change node locations that feed the
			// extent.
			_workspaceExtent = new GeographicExtent(this.GetWorkspaceExtent(flowlines));

			//Move equipments, including non-flowline equipments and end point of flowlines
            foreach (var e in nonFlowlineEquipment)
            {
                // Equipment moves before flowlines, so flowline ends can later read the schematic
                // positions of the equipment they connect to.
                MoveEquipment(e, t);
			}

			// move the headers and jorunal line, spirals, etc.
			var result = new List<IDomainRule>();
			// Each flowline is moved before its elevation rule is queued, so the rule sees the new
			// geometry.
			foreach (var f in flowlines)
			{
		        MoveFlowline(f, t);
				// Only flowlines with no connected equipment get an elevation check here;
				// connected ones rely on their equipment positions.
				if (!f.GetConnectedEquipment().Any())
				{
					result.Add(new ElevationPointsAreUpToDateRule(f));
				}
			}
			// Hopefully any flowline overlap rule violations are cleared by the move above
			// but if not, we try to move the clusters here. Testing shows clusters are not consistently created
			// if this happens in the loops above.

			HashSet<Equipment> physicalClusterAnchors = new HashSet<Equipment>(
				_clusterEngine.GetClusters(nonFlowlineEquipment, connectionProvider: new EquipmentConnectionProvider()).Select(o=>o.Anchor));


			// The set removes duplicate anchors, so each cluster anchor yields exactly one
			// location rule.
			result.AddRange(physicalClusterAnchors.Select(h => new AnchorPhysicalLocationMatchesSchematicLocationRule(h, _clusterEngine)));


			// Flowline elevation rules come first, followed by one anchor rule per distinct
			// cluster anchor.
			return result;
        }

		/// <summary>
		/// This gives a placeholder segment for an unconnected flowline, starting one gap right of
		/// the element extent's top left corner. With a top left of (100, 40) the segment runs from
		/// (160, 40) to (220, 100). If a coordinate is NaN or infinite, the gap value 60 is used in
		/// its place.
		/// </summary>
		private void GetLayoutPoint(out GeographicPoint start, out GeographicPoint end)
		{
			double x = _elementExtent.TopLeft.X;
			double y = _elementExtent.TopLeft.Y;

			double startX = double.IsNaN(x) || double.IsInfinity(x) ? GapOfLinesPixel : x + GapOfLinesPixel;
			double startY = double.IsNaN(y) || double.IsInfinity(y) ? GapOfLinesPixel : y;

			start = new GeographicPoint(startX, startY);
			end = new GeographicPoint(start.X + GapOfLinesPixel, start.Y + GapOfLinesPixel);
		}

		/// <summary>
		/// The schematic bounding box is the union of all flowline end points and the equipment
		/// extent. With no flowline points, the equipment extent alone is used.
		/// </summary>
		private LayoutExtent GetWorkspaceExtent(List<Flowline> flowlines)
		{
			var points = GeographicPointsFromFlowlines(flowlines);
			if (!points.Any())
			{
				return _elementExtent;
			}

			double minx = points.Min(x => x.X);
			double miny = points.Min(x => x.Y);
			double maxx = points.Max(x => x.X);
			double maxy = points.Max(x => x.Y);

			//Always inlude previously layout item in the extent
			double left = _elementExtent.TopLeft.X;
			double top = _elementExtent.TopLeft.Y;
			double right = _elementExtent.BottomRight.X;
			double bottom = _elementExtent.BottomRight.Y;

			// A NaN or infinite side of the equipment extent is ignored, so an empty equipment set
			// does not poison the min and max values.
			minx = DataHelper.IsNaNOrInfinity(left) ? minx : Math.Min(minx, left);
			miny = DataHelper.IsNaNOrInfinity(top) ? miny : Math.Min(miny, top);
			maxx = DataHelper.IsNaNOrInfinity(right) ? maxx : Math.Max(maxx, right);
			maxy = DataHelper.IsNaNOrInfinity(bottom) ? maxy : Math.Max(maxy, bottom);

			return new LayoutExtent(minx, miny, maxx, maxy);
		}

		private List<GeographicPoint> GeographicPointsFromFlowlines(IEnumerable<Flowline> flowlines)
		{
			List<GeographicPoint> points = new List<GeographicPoint>();
			foreach (var flowline in flowlines)
			{
				GeographicPoint start;
				GeographicPoint end;
				bool hasStart;
				bool hasEnd;

				ComputeFlowlineLocation(flowline, out start, out end, out hasStart, out hasEnd);

				if (hasStart)
				{
					points.Add(start);
				}
				if (hasEnd)
				{
					points.Add(end);
				}
			}
			return points;
		}

		/// <summary>
		/// Start is the first upstream connection's start equipment, and end is the first
		/// downstream connection's end equipment. Any missing end is generated one gap (60, 60)
		/// away from the known end. The flags tell which ends were generated.
		/// </summary>
		private void ComputeFlowlineLocation(
			Flowline flowline,
			out GeographicPoint start,
			out GeographicPoint end,
			out bool generateStart,
			out bool generateEnd)
		{
			start = null;
			end = null;
			generateStart = false;
			generateEnd = false;

			if (flowline.ConnectionsTo.Any())
			{
				// Only the first connection on each side is used; any further connections are
				// ignored for placement.
				Equipment source = flowline.ConnectionsTo.First().StartEquipment;
				start = new GeographicPoint(m_networkLayoutService.GetNodeLocation(source.DurableId, PositionType.First, true));
			}

			if (flowline.ConnectionsFrom.Any())
			{
				Equipment target = flowline.ConnectionsFrom.First().EndEquipment;
				end = new GeographicPoint(m_networkLayoutService.GetNodeLocation(target.DurableId, PositionType.First, true));
			}

			//If no connections are connected, generate both the start and the end
			if (start == null && end == null)
			{
				GetLayoutPoint(out start, out end);
				generateStart = true;
				generateEnd = true;
				return;
			}

			//if only start is specified, roll back one gap distance;
			if (start != null && end == null)
			{
				end = new GeographicPoint(start.X + GapOfLinesPixel, start.Y + GapOfLinesPixel);
				generateEnd = true;
				return;
			}

			// if only the end is given, we roll back one gap distance.
			if (start == null)
			{
				// The generated start is offset in the positive direction, the same as a generated
				// end, not the opposite way.
				start = new GeographicPoint(end.X + GapOfLinesPixel, end.Y + GapOfLinesPixel);
				generateStart = true;
				return;
			}
		}

		/// <summary>
		/// Maps a point linearly from the schematic workspace extent into the target geographic
		/// extent. If the projection fails, the input point is returned unchanged and keeps its
		/// original point type.
		/// </summary>
		private GeographicPoint ProjectNetworkToGeographicalPoint(
			GeographicPoint pt,
			GeographicPointType type = GeographicPointType.Generic)
		{
			GISNetwork.Shape.Extent sourceExtent = new GISNetwork.Shape.Extent(
				this._workspaceExtent.Minx,
				this._workspaceExtent.Miny,
				this._workspaceExtent.Maxx,
				this._workspaceExtent.Maxy);

			GISNetwork.Shape.Extent targetExtent = new GISNetwork.Shape.Extent(
				this._layoutExtent.Minx,
				this._layoutExtent.Miny,
				this._layoutExtent.Maxx,
				this._layoutExtent.Maxy);

			double x, y;
			if (!LayoutPresentationHelper.Project(pt.X, pt.Y, sourceExtent, targetExtent, out x, out y))
				return pt;

			return new GeographicPoint(x, y, type);
		}

		/// <summary>
		/// Moves the equipment.
		/// </summary>
		/// <param name="e">The target equipment.</param>
		/// <param name="s">The transaction.</param>
		private void MoveEquipment(Equipment e, INuTransaction s)
		{
			GeographicPoint pt = new GeographicPoint(m_networkLayoutService.GetNodeLocation(e.DurableId, PositionType.First, true));
			
			var proj = ProjectNetworkToGeographicalPoint(pt);

	        // The equipment is locked in the transaction before its location is written.
	        s.Lock(new object[] {e});
			// A point location is written: both corners take the same projected coordinate.
			e.Location = _network.CreateSurfaceLocation(proj.X, proj.Y, proj.X, proj.Y);
		}

		/// <summary>
		/// Moves the flowline.
		/// </summary>
		/// <param name="f">The target flowline.</param>
		/// <param name="s">The transaction.</param>
		private void MoveFlowline(Flowline f, INuTransaction s)
		{
			//start point & end point

			GeographicPoint start;
			GeographicPoint end;
			bool generateStart;
			bool generateEnd;

			ComputeFlowlineLocation(f, out start, out end, out generateStart, out generateEnd);

			// Both ends are projected with the same extents as the equipment, so a flowline stays
			// attached to its moved equipment.
			var comSos = ProjectNetworkToGeographicalPoint(start, GeographicPointType.Start);
			var comEos = ProjectNetworkToGeographicalPoint(end, GeographicPointType.End);

			//Move the flowline
			var city = new GeographicLine(new[] { comSos, comEos });
			// The flowline becomes a straight two-point line; its intermediate vertices are not
			// kept.
			FlowlineGeographicalHelper.SetFlowlinePosition(s, f, city, null, null);
		}


		#region private fields

		private readonly IGeographicClusterEngine<Equipment> _clusterEngine;
		private readonly GeographicExtent _layoutExtent;
		private readonly Network _network;
		private GeographicExtent _workspaceExtent;
		
		private LayoutExtent _elementExtent;
		private readonly INetworkLayoutService m_networkLayoutService;

		#endregion

		#region constant

        /// <summary>
        /// The pixel number of default gap between two flowlines.
        /// </summary>
        private const int GapOfLinesPixel = 60;
		#endregion
	}
}
