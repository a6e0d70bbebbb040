namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Velroren.Production.Engineering.GISNetwork.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Desktop.Services.Presentation.Rules;

    /// <summary>
    /// Shifts items on the geographic view: the schematic longitude and latitude of nodes and the
    /// vertices of flowlines, so that the items' corner lands on the target position.
    /// </summary>
    public class GeographicMoveAction : MoveActionBase
    {
        private readonly IGeographicClusterEngine<Equipment> clusterEngine;

        public GeographicMoveAction(DurableId[] newItemIds, Point targetPosition, IGeographicClusterEngine<Equipment> clusterEngine)
            : base(newItemIds, targetPosition)
        {
            this.clusterEngine = clusterEngine;
        }

        protected override IEnumerable<IDomainRule> ShiftLocation(Point deltaShift, INuTransaction t)
        {
            // Without a valid target there is no shift, and the items stay where they are.
            if (double.IsNaN(deltaShift.X) || double.IsNaN(deltaShift.Y))
            {
                return Enumerable.Empty<IDomainRule>();
            }

            var items = NewItemIds.Select(FacadeAccessor.Resolve<ModelItem>).Where(item => item != null).ToList();
            var flowlines = items.OfType<Flowline>().ToList();
            var nodes = items.OfType<Equipment>().Except(flowlines).ToList();
            foreach (var location in nodes.OfType<IHasSurfaceLocation>().Select(node => node.Location).OfType<SurfaceLocation>())
            {
                if (double.IsNaN(location.SchematicLongitude) || double.IsNaN(location.SchematicLatitude))
                {
                    continue;
                }

                t.Lock(location);
                location.SchematicLongitude += deltaShift.X;
                location.SchematicLatitude += deltaShift.Y;
                location.Height = double.NaN;
            }

            var rules = new List<IDomainRule>();
            foreach (var flowline in flowlines)
            {
                foreach (var vertex in flowline.SimpleGeographicSurveys.Where(o => o.IsVertex && !double.IsNaN(o.Longitude) && !double.IsNaN(o.Latitude)).ToList())
                {
                    t.Lock(vertex);
                    vertex.Longitude += deltaShift.X;
                    vertex.Latitude += deltaShift.Y;
                    vertex.Elevation = double.NaN;
                    vertex.HorizontalDistance = double.NaN;
                    vertex.MeasuredDistance = double.NaN;
                }

                rules.Add(new ElevationPointsAreUpToDateRule(flowline));
            }

            // The anchors' physical locations follow their new schematic locations.
            var anchors = new HashSet<Equipment>(this.clusterEngine.GetClusters(nodes, new EquipmentConnectionProvider()).Select(o => o.Anchor));
            rules.AddRange(anchors.Select(equipment => new AnchorPhysicalLocationMatchesSchematicLocationRule(equipment, this.clusterEngine)));
            return rules;
        }

        protected override Point GetTopLeftCornerPosition()
        {
            new PresentationLayoutService().GetGeographicNonClusterExtent(NewItemIds, out Point minExtent, out Point _);
            return minExtent;
        }
    }
}
