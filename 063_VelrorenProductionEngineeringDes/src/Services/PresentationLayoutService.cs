/*
 * Computes bounding rectangles of network items as a minimum corner and a maximum corner, with X
 * holding longitude and Y holding latitude. The cluster variants use each node's physical
 * longitude and latitude plus every flowline vertex. The non-cluster variants use schematic
 * coordinates for nodes and for flowline ends attached to equipment, and can optionally add inner
 * flowline vertices. Public entry points take either a whole network or a set of item ids, sort
 * the items into nodes and flowlines, and pass them to the overload that takes those two lists.
 * When no coordinate qualifies, the min corner stays at positive infinity and the max corner stays
 * at negative infinity, so callers get an inverted, infinite box rather than an exception.
 */
using System.Collections.Generic;
using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Windows;
using System.Linq;
using Velroren.Production.Engineering.Desktop.Services.Presentation;
using ModelNetwork = Velroren.Production.Engineering.Model.StandardDomain.Network;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// Service that provides operations layout management service
    /// </summary>
    public class PresentationLayoutService : IPresentationLayoutService
    {
        #region IPresentationLayoutService Members

        /// <summary>
        /// Builds the cluster extent of a whole network, leaving out the data source's built-in
        /// template wellheads so that they do not widen the box.
        /// </summary>
        public void GetGeographicClusterExtent(ModelNetwork network,
                                                                             out Point minExtent,
                                                                             out Point maxExtent)
        {
            // Collects every wellhead in the network's data source that is marked as a built-in
            // template, so that the next line can remove it.
            var wellheadTemplate = FacadeAccessor.GetAll<WellHead>(network.Model.DataSource).Where(o => o.IsBuiltinTemplate);
            // Except works as a set difference, so it removes the template wellheads and also
            // drops any duplicate equipment entries.
            var equipemntsWithoutWellheadTemplates = network.Equipment.Except(wellheadTemplate).ToList();

            // Flowlines are split out from the rest of the equipment because their extent comes
            // from survey vertices, not from a single location.
            var flowlines = equipemntsWithoutWellheadTemplates.OfType<Flowline>().ToList();
            var equipments = equipemntsWithoutWellheadTemplates.Except(flowlines).ToList();

            GetGeographicClusterExtent(equipments, flowlines, out minExtent, out maxExtent);
        }

        /// <summary>
        /// Resolves the ids to nodes and flowlines, skipping graphic survey items and ids that
        /// cannot be resolved, then computes the cluster extent from them.
        /// </summary>
        public void GetGeographicClusterExtent(IEnumerable<DurableId> itemIds,
                                                                             out Point minExtent,
                                                                             out Point maxExtent)
        {
            List<Flowline> flowlines;
            List<IHasSurfaceLocation> components;

            // collect the equipment and flowlines referenced by the item ids
            GetEquipmentsAndFlowlinesFromItemIds(itemIds, out components, out flowlines);

            // get the min and max extents from the collected components
            GetGeographicClusterExtent(components, flowlines, out minExtent, out maxExtent);
        }

        /// <summary>
        /// Widens the box from an empty state using physical node coordinates and every flowline
        /// vertex. For example, nodes at (10, 5) and (12, 3) with no flowlines give a min of (10,
        /// 3) and a max of (12, 5).
        /// </summary>
        public void GetGeographicClusterExtent(IEnumerable<IHasSurfaceLocation> nodes,
                                                                             IEnumerable<Flowline> flowlines,
                                                                             out Point minExtent,
                                                                             out Point maxExtent)
        {
            // The infinities act as the starting values, so the first real coordinate always
            // replaces them in Math.Min and Math.Max.
            var minX = double.PositiveInfinity;
            var minY = double.PositiveInfinity;
            var maxX = double.NegativeInfinity;
            var maxY = double.NegativeInfinity;

            // get the min and max extents of the nodes to be potentially converted - but excluding the no-map
            foreach (var location in
                nodes.Select(o => o.Location).OfType<SurfaceLocation>().Where(o => (!double.IsNaN(o.PhysicalLongitude))
                                                                                                     && (!double.IsNaN(o.PhysicalLatitude))))
            {
                // Only nodes whose location is a SurfaceLocation with both physical coordinates
                // set (not NaN) reach this point, so a NaN value never enters the comparison.
                minX = Math.Min(location.PhysicalLongitude, minX);
                minY = Math.Min(location.PhysicalLatitude, minY);
                maxX = Math.Max(location.PhysicalLongitude, maxX);
                maxY = Math.Max(location.PhysicalLatitude, maxY);
            }

            // potentially get the min and max extents of the links
            foreach (var vertex in flowlines.SelectMany(o => o.SimpleGeographicSurveys).Where(o => o.IsVertex
                                                                                                                    && !double.IsNaN(o.Longitude)
                                                                                                                    && !double.IsNaN(o.Latitude)))
            {
                // Every survey point flagged as a vertex is counted here, including the first and
                // last, which unlike the non-cluster path are not swapped for the connected
                // equipment's location.
                minX = Math.Min(vertex.Longitude, minX);
                minY = Math.Min(vertex.Latitude, minY);
                maxX = Math.Max(vertex.Longitude, maxX);
                maxY = Math.Max(vertex.Latitude, maxY);
            }

            minExtent = new Point(minX, minY);
            maxExtent = new Point(maxX, maxY);
        }

        /// <summary>
        /// Builds the schematic extent of a whole network, including inner flowline vertices.
        /// Template wellheads are excluded in the same way as in the cluster variant.
        /// </summary>
        public void GetGeographicNonClusterExtent(ModelNetwork network,
                                                                              out Point minExtent,
                                                                              out Point maxExtent)
        {
            var wellheadTemplate = FacadeAccessor.GetAll<WellHead>(network.Model.DataSource).Where(o => o.IsBuiltinTemplate);
            var equipemntsWithoutWellheadTemplates = network.Equipment.Except(wellheadTemplate).ToList();

            var flowlines = equipemntsWithoutWellheadTemplates.OfType<Flowline>().ToList();
            var equipments = equipemntsWithoutWellheadTemplates.Except(flowlines).ToList();

            GetGeographicNonClusterExtent(equipments, flowlines, out minExtent, out maxExtent);
        }

        /// <summary>
        /// Same as the network overload above, except that inner flowline vertices are left out, so
        /// only nodes and flowline ends shape the box.
        /// </summary>
        public void GetGeographicNonClusterWithoutInternalNodesExtent(ModelNetwork network,
                                                                                                    out Point minExtent,
                                                                                                    out Point maxExtent)
        {
            var wellheadTemplate = FacadeAccessor.GetAll<WellHead>(network.Model.DataSource).Where(o => o.IsBuiltinTemplate);
            var equipemntsWithoutWellheadTemplates = network.Equipment.Except(wellheadTemplate).ToList();

            var flowlines = equipemntsWithoutWellheadTemplates.OfType<Flowline>().ToList();
            var equipments = equipemntsWithoutWellheadTemplates.Except(flowlines).ToList();

            GetGeographicNonClusterWithoutInternalNodesExtent(equipments, flowlines, out minExtent, out maxExtent);
        }

        /// <summary>
        /// Resolves the ids in the same way as the cluster overload, then computes the schematic
        /// extent with inner flowline vertices included.
        /// </summary>
        public void GetGeographicNonClusterExtent(IEnumerable<DurableId> itemIds,
                                                                              out Point minExtent,
                                                                              out Point maxExtent)
        {
            List<Flowline> flowlines;
            List<IHasSurfaceLocation> nodes;

            // collect the equipment and flowlines referenced by the item ids
            GetEquipmentsAndFlowlinesFromItemIds(itemIds, out nodes, out flowlines);

            // get the min and max extents from the collected components
            GetGeographicNonClusterExtent(nodes, flowlines, out minExtent, out maxExtent);
        }

        /// <summary>
        /// Combines schematic node positions with flowline points, including inner vertices, then
        /// reduces them to a box through GetMinMax.
        /// </summary>
        public void GetGeographicNonClusterExtent(IEnumerable<IHasSurfaceLocation> nodes,
                                                                              IEnumerable<Flowline> flowlines,
                                                                              out Point minExtent,
                                                                              out Point maxExtent)
        {
            // Nodes without a SurfaceLocation, or with either schematic coordinate NaN, are left
            // out of the box.
            var points = nodes.Select(o => o.Location).OfType<SurfaceLocation>().Where(o => !double.IsNaN(o.SchematicLongitude) && !double.IsNaN(o.SchematicLatitude))
                                .Select(o => new Point(o.SchematicLongitude, o.SchematicLatitude)).ToList();

            points.AddRange(GetFlowlinePoints(flowlines, includeVertices: true));
            GetMinMax(out minExtent, out maxExtent, points);
        }

        /// <summary>
        /// Produces the points that each flowline adds to a schematic extent. Each end is taken
        /// from the schematic location of its connected equipment, or from the matching end vertex
        /// when nothing is connected at that end.
        /// </summary>
        private static IEnumerable<Point> GetFlowlinePoints(IEnumerable<Flowline> flowlines, bool includeVertices)
        {
            var points = new List<Point>();

            foreach (var flow in flowlines)
            {
                // Vertices are ordered by Id, so the first item is treated as the start vertex and
                // the last as the end vertex.
                var vertices = flow.SimpleGeographicSurveys.Where(o => o.IsVertex).OrderBy(o => o.Id).ToList();

                // A flowline with no vertices adds no points, not even those of its connected
                // equipment.
                if (vertices.Any())
                {
                    // Only the first connection reported for the flowline supplies its start and
                    // end item ids.
                    var connection = new ModelItemPresentation(flow.DurableId).GetConnections().FirstOrDefault();

                    // Adds a single point for one end of the flowline. If the end is attached to
                    // equipment but that equipment has no usable schematic location, nothing is
                    // added for that end, and the vertex is not used as a fallback.
                    Action<DurableId, SimpleGeographicSurvey> ResolveTerminalPoint = (durableId, vertex) =>
                    {
                        if (durableId != null)
                        {
                            // The equipment location is read as a SurfaceLocation, and any other
                            // location type is treated as unusable.
                            var equip = FacadeAccessor.Resolve<Equipment>(durableId);
                            var linkStartLocation = equip.Location as SurfaceLocation;

                            if ((linkStartLocation != null)
                                 && (!double.IsNaN(linkStartLocation.SchematicLongitude))
                                 && (!double.IsNaN(linkStartLocation.SchematicLatitude)))
                            {
                                points.Add(new Point(linkStartLocation.SchematicLongitude, linkStartLocation.SchematicLatitude));
                                // Returns from the lambda only, so the caller goes on to the other
                                // end of the flowline.
                                return; // continue
                            }
                        }
                        else
                        {
                            // link end without connected equipment - use the geographic coordinates
                            points.Add(new Point(vertex.Longitude, vertex.Latitude));
                        }
                    };

                    // put in link start location
                    ResolveTerminalPoint(connection.StartItemDroid, vertices.First());

                    // put in link end location
                    ResolveTerminalPoint(connection.EndItemDroid, vertices.Last());

                    // add inner vertices of the flowline
                    if (includeVertices)
                    {
                        // Starting at 1 and stopping before Count - 1 skips the two end vertices,
                        // which are handled above. For example, 4 vertices add indices 1 and 2,
                        // and 2 or fewer vertices add nothing.
                        for (int i = 1; i < vertices.Count - 1; i++)
                            points.Add(new Point(vertices[i].Longitude, vertices[i].Latitude));
                    }
                }
            }

            return points;
        }

        /// <summary>
        /// Same as the schematic extent overload, but it passes includeVertices: false, so only
        /// flowline end points count.
        /// </summary>
        private static void GetGeographicNonClusterWithoutInternalNodesExtent(IEnumerable<IHasSurfaceLocation> nodes,
                                                                                                                  IEnumerable<Flowline> flowlines,
                                                                                                                  out Point minExtent,
                                                                                                                  out Point maxExtent)
        {
            var points = nodes.Select(o => o.Location).OfType<SurfaceLocation>().Where(o => !double.IsNaN(o.SchematicLongitude) && !double.IsNaN(o.SchematicLatitude))
                                .Select(o => new Point(o.SchematicLongitude, o.SchematicLatitude)).ToList();

            points.AddRange(GetFlowlinePoints(flowlines, includeVertices: false));
            GetMinMax(out minExtent, out maxExtent, points);
        }

        /// <summary>
        /// Reduces a point sequence to its component-wise min and max. An empty sequence leaves the
        /// corners at +infinity and -infinity.
        /// </summary>
        private static void GetMinMax(out Point minExtent, out Point maxExtent, IEnumerable<Point> points)
        {
            var minX = double.PositiveInfinity;
            var minY = double.PositiveInfinity;
            var maxX = double.NegativeInfinity;
            var maxY = double.NegativeInfinity;

            // X and Y are tracked separately, so the corners need not be points from the input.
            // For example, (1, 9) and (4, 2) give a min of (1, 2) and a max of (4, 9).
            foreach (var point in points)
            {
                minX = Math.Min(point.X, minX);
                minY = Math.Min(point.Y, minY);
                maxX = Math.Max(point.X, maxX);
                maxY = Math.Max(point.Y, maxY);
            }

            minExtent = new Point(minX, minY);
            maxExtent = new Point(maxX, maxY);
        }

        /// <summary>
        /// Sorts the ids into flowlines and equipment nodes. Ids of any other item type, and ids
        /// that resolve to null, are silently ignored.
        /// </summary>
        private static void GetEquipmentsAndFlowlinesFromItemIds(IEnumerable<DurableId> ids, out List<IHasSurfaceLocation> nodes, out List<Flowline> flows)
        {
            // Graphic polygon and polyline survey items are rejected by type before any resolve is
            // attempted.
            var invalidTypes = new[] { ModelItemType.GraphicPolygonSurvey, ModelItemType.GraphicPolylineSurvey };
            flows = new List<Flowline>();
            nodes = new List<IHasSurfaceLocation>();

            foreach (var itemId in ids)
            {
                var odtItemId = new ModelItemPresentation(itemId);
                // The item type is read from the presentation wrapper, so excluded ids are never
                // resolved through FacadeAccessor.
                if (!invalidTypes.Contains(odtItemId.Type))
                {
                    var modelItem = FacadeAccessor.Resolve<ModelItem>(itemId);
                    if (modelItem == null)
                        continue;

                    // Flowline is tested first, so a flowline always lands in the flow list and is
                    // never added as a node.
                    if (modelItem is Flowline)
                        flows.Add((Flowline)modelItem);
                    else if (modelItem is Equipment)
                        nodes.Add((Equipment)modelItem);
                }
            }
        }

        #endregion
    }
}
