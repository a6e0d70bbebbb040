/*
 * Writes a given point into an equipment item's schematic longitude and latitude, creating a
 * SurfaceLocation if none exists. If the equipment anchors its cluster, it yields a rule that
 * moves cluster members to a shared physical location. As an iterator, it changes nothing until it
 * is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    class ChangeSchematicNodeLocationAction : IDomainAction
    {
        private readonly IGeographicClusterEngine<Equipment> _clusterEngine;
        private readonly Equipment _equipment;
        private readonly GeographicPoint _location;

        public ChangeSchematicNodeLocationAction(Equipment equipment, GeographicPoint location, IGeographicClusterEngine<Equipment> clusterEngine)
        {
            _equipment = equipment;
            _location = location;
            _clusterEngine = clusterEngine;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // A null point ends the sequence before anything is locked or created.
            if (_location == null) { yield break; }

            // The equipment is locked first because its Location property may be assigned on the
            // next line.
            t.Lock(_equipment);
            if (_equipment.Location == null) { _equipment.Location = FacadeAccessor.Create<SurfaceLocation>(_equipment.DataSource); }
            var surfaceLocation = _equipment.Location as SurfaceLocation;
            // If the location is not a SurfaceLocation, or EqualXYZ with false reports a match to
            // the point, nothing is written and no rule is yielded.
            if (surfaceLocation == null || _location.EqualXYZ(surfaceLocation, false)) { yield break;}
            t.Lock(surfaceLocation);
            surfaceLocation.SchematicLongitude = _location.X;
            surfaceLocation.SchematicLatitude = _location.Y;

            // Only the first cluster returned for this equipment is checked.
            var cluster = _clusterEngine.GetClusters(_equipment.RepeatOnce(), new EquipmentConnectionProvider()).FirstOrDefault();
            if (cluster == null || !cluster.Anchor.Equals(_equipment)) { yield break;}

            // The rule receives the new point, not the stored physical coordinates.
            yield return new ClusterMembersSharePhysicalLocationRule(_equipment, _location, _clusterEngine);
        }
    }
}
