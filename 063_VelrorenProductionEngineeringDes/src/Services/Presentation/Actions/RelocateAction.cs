/*
 * Rescales the whole network into a target extent given as minimum and maximum coordinates. It
 * first measures the extent the equipment covers now, leaving out built-in template wellheads. It
 * then projects each node's schematic location and each flowline's survey vertices from that
 * measured extent into the target, locking every object it changes in the transaction. Items whose
 * projection fails keep their values. The returned rules ask for elevation data on flowlines with
 * no connected equipment, and for each cluster anchor's physical location to follow its schematic
 * one.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Point = System.Windows.Point;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.GISNetwork.Services;
    using Velroren.Production.Engineering.GISNetwork.Shape;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Desktop.Services.Presentation.Rules;

    /// <summary>
    /// Relocates equipment so that its schematic locations and flowline waypoints fit into a given extent.
    /// </summary>
    public class RelocateAction : IDomainAction
    {
        private readonly IGeographicClusterEngine<Equipment> clusterEngine;
        private readonly Network network;
        private readonly IExtent geographicNonClusterExtent;
        private readonly IPresentationService presentationService;

        /// <summary>
        /// Resolves the presentation service from the service directory.
        /// </summary>
        public RelocateAction(Network network, IGeographicClusterEngine<Equipment> clusterEngine, double minx, double miny, double maxx, double maxy)
            : this(network, clusterEngine, minx, miny, maxx, maxy, ServiceDirectory.GetService<IPresentationService>())
        {
        }

        public RelocateAction(Network network, IGeographicClusterEngine<Equipment> clusterEngine, double minx, double miny, double maxx, double maxy, IPresentationService presentationService)
        {
            // The target extent that every location is projected into.
            this.geographicNonClusterExtent = new Extent(minx, miny, maxx, maxy);
            this.network = network;
            this.clusterEngine = clusterEngine;
            this.presentationService = presentationService;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // Built-in template wellheads are left out of both the measured extent and the
            // relocation.
            var builtinWellheads = FacadeAccessor.GetAll<WellHead>(this.network.Model.DataSource).Where(wh => wh.IsBuiltinTemplate);
            var nclusterEquipment = this.network.Equipment.Except(builtinWellheads).ToList();
            if (!nclusterEquipment.Any())
            {
                return Enumerable.Empty<IDomainRule>();
            }

            var flowlines = nclusterEquipment.OfType<Flowline>().ToList();
            var nonFlowlines = nclusterEquipment.Except(flowlines).ToList();
            // The measured extent is built from the top-left and bottom-right points found across
            // the nodes and flowlines.
            new PresentationLayoutService().GetGeographicNonClusterExtent(nonFlowlines, flowlines, out Point topLeft, out Point bottomRight);
            var geographicExtent = new Extent(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y);
            if (this.geographicNonClusterExtent == null)
            {
                return Enumerable.Empty<IDomainRule>();
            }

            // schematic location for nodes
            foreach (var n in nonFlowlines)
            {
                // A node whose location is not a SurfaceLocation arrives here as null and is
                // skipped.
                MoveScematicLocationIfRequired(n.Location as SurfaceLocation, geographicExtent, this.geographicNonClusterExtent, t);
            }

            // geographic location (=waypoints) for flowlines
            var rules = new List<IDomainRule>();
            foreach (var fl in flowlines)
            {
                UpdateSurveyPositionIfRequired(fl, geographicExtent, this.geographicNonClusterExtent, t);
                // Only a flowline with no connected equipment gets an elevation rule.
                if (!fl.GetConnectedEquipment().Any())
                {
                    rules.Add(new ElevationPointsAreUpToDateRule(fl));
                }
            }

            // Anchors are collected in a set, so an anchor shared by several clusters gets only
            // one rule.
            var toRelocate = new HashSet<Equipment>(this.clusterEngine.GetClusters(nonFlowlines, new EquipmentConnectionProvider()).Select(o => o.Anchor));
            rules.AddRange(toRelocate.Select(equipment => new AnchorPhysicalLocationMatchesSchematicLocationRule(equipment, this.clusterEngine)));
            return rules;
        }

        private static void UpdateSurveyPositionIfRequired(Flowline fl, IExtent geographicExtent, IExtent extentToClipTo, INuTransaction d)
        {
            // Only vertex survey points whose coordinates are both not NaN are moved; all other
            // survey points stay as they are.
            var vertices = fl.SimpleGeographicSurveys.Where(o => o.IsVertex && !double.IsNaN(o.Longitude) && !double.IsNaN(o.Latitude)).ToList();
            foreach (var vertex in vertices)
            {
                double newLatitude, newLongitude;
                var success = LayoutPresentationHelper.Project(vertex.Longitude, vertex.Latitude, geographicExtent, extentToClipTo, out newLongitude, out newLatitude);
                if (!success)
                {
                    continue;
                }

                d.Lock(vertex);
                vertex.Longitude = newLongitude;
                vertex.Latitude = newLatitude;
                // Elevation and both distances are set to NaN after the move, so values worked out
                // for the old position are not kept.
                vertex.Elevation = double.NaN;
                vertex.HorizontalDistance = double.NaN;
                vertex.MeasuredDistance = double.NaN;
            }
        }

        private static void MoveScematicLocationIfRequired(SurfaceLocation location, IExtent geographicExtent, IExtent extentToClipTo, INuTransaction g)
        {
            // Missing locations and locations with NaN schematic coordinates are left unchanged.
            if (location == null || double.IsNaN(location.SchematicLongitude) || double.IsNaN(location.SchematicLatitude))
            {
                return;
            }

            double newLongitude, newLatitude;
            var success = LayoutPresentationHelper.Project(location.SchematicLongitude, location.SchematicLatitude, geographicExtent, extentToClipTo, out newLongitude, out newLatitude);
            if (!success)
            {
                return;
            }

            g.Lock(location);
            location.SchematicLongitude = newLongitude;
            location.SchematicLatitude = newLatitude;
            // Height is set to NaN whenever the schematic position moves.
            location.Height = double.NaN;
        }
    }
}
