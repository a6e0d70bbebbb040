/*
 * Lays out surface equipment in a default arrangement inside a transaction. The first wellhead
 * goes at the start location, and every other surface item except flowlines goes on a horizontal
 * row to its right, spaced 200 units apart. Each item is locked in the transaction before its
 * location is replaced. Execute is an iterator, so no location is written until the caller
 * enumerates the returned rules. It then yields a rule for each placed item that anchors its own
 * cluster, and finally one rule covering all flowlines.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.GISNetwork.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Desktop.Services.Presentation.Rules;
    using Velroren.Production.Engineering.Model.Infrastructure;

    /// <summary>
    /// Resets the location of schematic equipment in a way that gives a default layout.
    /// </summary>
    internal class EquipmentPlacementAction : IDomainAction
    {
        /// <summary>
        /// Used to find each placed item's cluster, and also handed to each anchor rule.
        /// </summary>
        private readonly IGeographicClusterEngine<Equipment> clusterEngine;
        private readonly IList<Equipment> equipmentList;
        private readonly Network network;
        private readonly IGeographicalLocation startLocation;

        /// <summary>
        /// Builds a cluster engine that uses the equipment cluster rules.
        /// </summary>
        public EquipmentPlacementAction(Network network, IList<Equipment> equipmentList, IGeographicalLocation startLocation)
            : this(network, equipmentList, startLocation, new GeographicClusterEngine<Equipment>(new EquipmentClusterRules()))
        {
        }

        public EquipmentPlacementAction(Network network, IList<Equipment> equipmentList, IGeographicalLocation startLocation, IGeographicClusterEngine<Equipment> clusterEngine)
        {
            this.network = network;
            this.clusterEngine = clusterEngine;
            this.equipmentList = equipmentList;
            this.startLocation = startLocation;
        }

        /// <inheritdoc />
        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // Only items whose presentation type is a surface equipment type take part; all other
            // items keep their location.
            var equipmentSurface = this.equipmentList.Where(item => ModelItemTypeExtensions.SurfaceEquipmentTypes.Contains(PresentationService.GetType(item))).ToList();
            var flowlines = equipmentSurface.OfType<Flowline>().ToList();
            var wellheads = equipmentSurface.OfType<WellHead>().ToList();
            // Only the first wellhead is excluded, so any further wellheads are laid out on the
            // grid like other equipment.
            var nonFlowlines = equipmentSurface.Except(flowlines).Except(wellheads.Take(1)).ToList();
            // Running column index; it is already 1 when a wellhead was placed, so the grid then
            // begins one step right of the start point.
            var x = 0;

            // Handle wellheads first.
            var wellhead = wellheads.FirstOrDefault();
            if (wellhead != null)
            {
                t.Lock(wellhead);
                // The wellhead takes the start location's schematic and physical coordinates as
                // given, with the physical Z as its height.
                var location = this.network.CreateSurfaceLocation(this.startLocation.SchematicLocation.X, this.startLocation.SchematicLocation.Y, this.startLocation.PhysicalLocation.X, this.startLocation.PhysicalLocation.Y);
                location.Height = this.startLocation.PhysicalLocation.Z;
                wellhead.Location = location;
                x++;
            }

            // Handle all other equipment
            var gridSize = 200d;
            var start = new Point(this.startLocation.SchematicLocation.X, this.startLocation.SchematicLocation.Y);
            foreach (var e in nonFlowlines)
            {
                // Example: start (100, 50) with a wellhead gives grid points (300, 50), (500, 50)
                // and so on; without a wellhead the first item lands on (100, 50). Y never
                // changes.
                var p = new Point(start.X + (x * gridSize), start.Y);
                t.Lock(e);
                // The grid point is passed for both coordinate pairs, in the same argument order
                // used for the wellhead above.
                e.Location = this.network.CreateSurfaceLocation(p.X, p.Y, p.X, p.Y);
                x++;
            }

            // Syncronize any re-oriented equipment and update their physical coordinates (if they are in a cluster)
            foreach (var equipment in wellheads.Take(1).Concat(nonFlowlines))
            {
                // Each item is clustered on its own, and only the first cluster returned is
                // checked.
                var relevantCluster = this.clusterEngine.GetClusters(Velroren.Production.Engineering.Model.Infrastructure.EnumerableExtensions.RepeatOnce(equipment), new EquipmentConnectionProvider()).FirstOrDefault(); // collisions not relevant
                // Only a cluster's anchor gets a rule that brings its physical location in line
                // with its schematic one.
                if (relevantCluster != null && relevantCluster.Anchor.Equals(equipment))
                {
                    yield return new AnchorPhysicalLocationMatchesSchematicLocationRule(equipment, this.clusterEngine);
                }
            }

            // Yielded even when the flowline list is empty.
            yield return new LogicalFlowlineSyncToGeographicRule(flowlines);
        }
    }
}
