/*
 * Places the network's equipment and loose flowlines on the schematic by projecting their
 * geographic coordinates into a box fitted inside the schematic viewport. The constructor records
 * the source extent and computes that target box once. Execute leaves out built-in wellhead
 * templates, splits the remaining equipment into flowlines and other nodes, and positions the
 * nodes first and the flowlines second through the layout service inside the given transaction.
 * Execute is an iterator that yields no rules, so none of this work happens until a caller
 * enumerates its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Ext;
using Point = System.Windows.Point;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    // implementation of converting the Geographic system to local schematic.
    public class GeographicToLogicalAction : IDomainAction
    {
        /// <summary>
        /// Source rectangle of geographic coordinates that every point is projected from.
        /// </summary>
        private readonly Extent _geoExtent;
        private readonly INetworkLayoutService _layoutService;
        /// <summary>
        /// Target rectangle in schematic coordinates: anchored at the viewport's top-left corner
        /// and sized to keep the source extent's aspect ratio.
        /// </summary>
        private readonly Extent _projectedExtent;
        private readonly Network _network;

        /// <summary>
        /// Resolves the layout service for the network's default view from the service directory;
        /// the other constructor takes the service directly.
        /// </summary>
        public GeographicToLogicalAction( Network network, double minx, double miny, double maxx, double maxy,
                                        LayoutExtent schematicViewPort)
            :this( network, minx, miny, maxx, maxy, schematicViewPort,
                ServiceDirectory.GetService<IPositionServiceFactory>().CreateNetworkLayoutService(network.DefaultView) )
        {
        }

        public GeographicToLogicalAction( Network network, double minx, double miny, double maxx, double maxy,
                                            LayoutExtent schematicViewPort,
                                            INetworkLayoutService layoutService )
        {
            _layoutService = layoutService;
            _network = network;
            _geoExtent = new Extent( minx, miny, maxx, maxy);

            _projectedExtent = CalculateProjectedExtent(minx, miny, maxx, maxy, schematicViewPort);
        }

        public IEnumerable<IDomainRule> Execute (INuTransaction t)
        {
            // Built-in template wellheads are excluded from repositioning and keep their current
            // layout.
            var wellHeadsSchematic = _network.Model.DataSource.GetAll<WellHead>().Where(o => o.IsBuiltinTemplate);

            var newModelItems = _network.Equipment.Except(wellHeadsSchematic).ToList();
            // When nothing is left after the exclusion, the enumeration ends without touching the
            // layout.
            if (!newModelItems.Any())
            {
                yield break;
            }

            // Flowlines are placed as links between their survey end points; all other equipment
            // is placed as single nodes.
            var flowlines = newModelItems.OfType<Flowline>().ToList();
            var nodes = newModelItems.Except(flowlines).ToList();

            UpdateEquipmentLocation(nodes, t);
            UpdateFlowlineLocation( flowlines, t );
        }

        /// <summary>
        /// Uses the full viewport width when the height that width implies fits inside the
        /// viewport, and otherwise uses the full height. For example, an 800 by 600 viewport with
        /// ratio 2 gives an 800 by 400 box (800/2 = 400 &lt; 600), and ratio 1 gives 600 by 600
        /// (800 is not below 600, so width = 600 * 1).
        /// </summary>
        private static Extent CalculateProjectedExtent(double miny, double minx, double maxy, double maxx,
            LayoutExtent schematicviewPort )
        {
            // Taking the absolute value keeps the ratio positive even when a min and max pair is
            // given in reverse order.
            double aspectRatio = Math.Abs((maxy - miny) / (maxx - minx));

            GeographicExtent geogExtent;

            // select from: open width: (height = width/aspectRatio) or
            // open height ( width = height * aspectRatio )

            if ((schematicviewPort.Width()/aspectRatio < schematicviewPort.Height()))
            {
                geogExtent = new GeographicExtent( new LayoutExtent(schematicviewPort.TopLeft.X, schematicviewPort.TopLeft.Y, 
                    schematicviewPort.BottomRight.X, schematicviewPort.TopLeft.Y + schematicviewPort.Width()/aspectRatio) );
            }
            else
            {
                geogExtent = new GeographicExtent( new LayoutExtent(schematicviewPort.TopLeft.X, schematicviewPort.TopLeft.Y,
                    schematicviewPort.TopLeft.X + schematicviewPort.Height()*aspectRatio, schematicviewPort.BottomRight.Y ));
            }

            // Copies the fitted box's bounds into the Extent type that the projection helper
            // takes.
            return new Extent(geogExtent.Minx, geogExtent.Miny, geogExtent.Maxx, geogExtent.Maxy);
        }

        /// <summary>
        /// Maps a point from the geographic extent into the projected box. When the helper reports
        /// failure, the input coordinates come back unchanged and are used as schematic coordinates
        /// as they are.
        /// </summary>
        private Point ConvertLocaltoSchematic(GeographicPoint candidatePoint)
        {
            double x;
            double y;

            if (!LayoutPresentationHelper.Project(candidatePoint.X, candidatePoint.Y, _geoExtent, _projectedExtent, out x, out y))
                return new Point(candidatePoint.X, candidatePoint.Y);
            
            var answer = new Point(x, y);
            return answer;
        }

        private void AddGeographicLocationToEquipment( Flowline flowline, INuTransaction t)
        {
            // Sorting the surveys by Id gives the line's ends: the lowest Id is the start and the
            // highest Id is the end. A single survey puts both ends on the same point.
            var surveys = flowline.SimpleGeographicSurveys.OrderBy(x => x.Id).ToList();
            var start = surveys.FirstOrDefault();
            var end = surveys.LastOrDefault();

            // A flowline with no surveys is left unpositioned.
            if (start==null || end==null) return;

            // Longitude is used as X and latitude as Y for both ends.
            var fromlocation = ConvertLocaltoSchematic( new GeographicPoint( start.Longitude, start.Latitude ));
            var tolocation = ConvertLocaltoSchematic(new GeographicPoint( end.Longitude, end.Latitude ));

            _layoutService.SetLinkLocation(flowline, fromlocation, tolocation, t);
        }

        private void UpdateFlowlineLocation(IEnumerable<Flowline> newFlowlines, INuTransaction t)
        {
            foreach (var f in newFlowlines)
            {
                // Only flowlines that lack equipment on at least one side are placed from their
                // surveys; flowlines with equipment on both sides are skipped.
                var hasFromEquipment = f.ConnectionsTo.Any() && f.ConnectionsTo.First().StartEquipment != null;
                var hasToEquipment = f.ConnectionsFrom.Any() && f.ConnectionsFrom.First().EndEquipment != null;

                if (hasFromEquipment && hasToEquipment)
                {
                    continue;
                }

                AddGeographicLocationToEquipment( f, t);
            }
        }

        private void AddGeographicLocationToEquipment(Equipment equipment, INuTransaction t)
        {
            // Equipment whose location is not a SurfaceLocation keeps its current layout.
            if (!( equipment.Location is SurfaceLocation)) return;
            var surfaceLocation = (SurfaceLocation) equipment.Location;
            // The surface location's schematic longitude and latitude are projected as X and Y.
            var candidatePoint = new GeographicPoint( surfaceLocation.SchematicLongitude, surfaceLocation.SchematicLatitude);

            var newlocation = ConvertLocaltoSchematic(candidatePoint);

            _layoutService.SetNodeLocation(equipment, newlocation, t);
        }

        private void UpdateEquipmentLocation(List<Equipment> newNodes, INuTransaction t)
        {
            // A single node in an extent whose width and height both fall within MapTolerance is
            // put at the fixed point (30, 40) and is not projected.
            if (newNodes.Count() == 1 && DataHelper.AlmostEqual(_geoExtent.Minx, _geoExtent.Maxx, DataHelper.MapTolerance)
                && DataHelper.AlmostEqual(_geoExtent.Miny, _geoExtent.Maxy, DataHelper.MapTolerance))
            {
                _layoutService.SetNodeLocation(newNodes.First(), new Point(30, 40), t);
                return;
            }

            // Otherwise each node is projected on its own from its surface location.
            foreach (var equipment in newNodes)
            {
                AddGeographicLocationToEquipment(equipment, t);
            }
        }

    }
}
