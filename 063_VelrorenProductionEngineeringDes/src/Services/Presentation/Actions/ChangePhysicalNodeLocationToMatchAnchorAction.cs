/*
 * Copies an equipment item's schematic coordinates into its physical coordinates. This happens
 * only when the equipment is the anchor of its geographic cluster and its location is a
 * SurfaceLocation. Unlike the iterator-based actions, Execute does its work as soon as it is
 * called.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    public class ChangePhysicalNodeLocationToMatchAnchorAction : IDomainAction
    {
        private readonly IGeographicClusterEngine<Equipment> _clusterEngine;
        private readonly Equipment _equipment;

        public ChangePhysicalNodeLocationToMatchAnchorAction(Equipment equipment, IGeographicClusterEngine<Equipment> clusterEngine, IGeographicClusterRules<Equipment> clusterRules)
        {
            _equipment = equipment;
            _clusterEngine = clusterEngine;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // Clusters are computed for this one equipment item alone, using RepeatOnce. The state
            // is true if any returned cluster is anchored on it.
            bool state = _clusterEngine.GetClusters(_equipment.RepeatOnce(), new EquipmentConnectionProvider()).Any(v => v.Anchor.Equals(_equipment));
            if(!state) { return Enumerable.Empty<IDomainRule>(); }

            var surfaceLocation = _equipment.Location as SurfaceLocation;
            if (surfaceLocation == null) { return Enumerable.Empty<IDomainRule>(); }
            // The location is locked in the transaction before its physical coordinates are
            // overwritten.
            t.Lock(surfaceLocation);
            surfaceLocation.PhysicalLongitude = surfaceLocation.SchematicLongitude;
            surfaceLocation.PhysicalLatitude = surfaceLocation.SchematicLatitude;

            // Every path returns an empty sequence, so this action never produces follow-up rules.
            return Enumerable.Empty<IDomainRule>();
        }
    }
}
