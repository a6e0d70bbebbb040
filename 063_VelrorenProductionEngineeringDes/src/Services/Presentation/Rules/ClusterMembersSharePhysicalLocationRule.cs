/*
 * Moves all members of the clusters around one piece of equipment to a point supplied by the
 * caller, instead of to an anchor's position. Execute gathers the members of every cluster the
 * engine returns. It passes them, with the stored point, to
 * RulesHelper.UpdateClusterMembersPhysicalLocation. Equality and hashing include the point, so two
 * rules for the same equipment with different target points stay distinct.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Rules
{
    public class ClusterMembersSharePhysicalLocationRule : IDomainRule
    {
        private readonly IGeographicClusterEngine<Equipment> _clusterEngine;
        private readonly Equipment _equipment;
        private readonly GeographicPoint _location;

        public ClusterMembersSharePhysicalLocationRule(Equipment equipment, GeographicPoint location, IGeographicClusterEngine<Equipment> clusterEngine)
        {
            _equipment = equipment;
            _location = location;
            _clusterEngine = clusterEngine;
        }

        public Equipment ClusterMember
        {
            get { return _equipment; }
        }

        public GeographicPoint Location
        {
            get { return _location; }
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // A null target point yields no rules and touches nothing.
            if (_location == null)
            {
                return Enumerable.Empty<IDomainRule>();
            }

            // Members of all returned clusters are gathered, not just the first cluster's.
            // SelectMany is deferred, so the members are read only when the helper enumerates
            // them.
            IEnumerable<Equipment> clusterEquipments = _clusterEngine
                .GetClusters(_equipment.RepeatOnce(), new EquipmentConnectionProvider())
                .SelectMany(x => x.GetAllMembers());

            return RulesHelper.UpdateClusterMembersPhysicalLocation(t, clusterEquipments, _location);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ClusterMembersSharePhysicalLocationRule);
        }

        public override int GetHashCode()
        {
            // The anonymous type combines the four field hashes. A null location contributes 0 for
            // each coordinate.
            return new
            {
                id = _equipment.Id.GetHashCode(),
                x = _location == null ? 0 : _location.X.GetHashCode(),
                y = _location == null ? 0 : _location.Y.GetHashCode(),
                z = _location == null ? 0 : _location.Z.GetHashCode()
            }.GetHashCode();
        }

        private bool Equals(ClusterMembersSharePhysicalLocationRule other)
        {
            if (other == null) { return false; }
            // Rules are equal when the equipment shares a DurableId and the two points are either
            // both null or match by EqualXYZ. For example, the same equipment with a point and
            // with null is not equal.
            return _equipment.DurableId == other._equipment.DurableId
                && (_location == null
                    ? other._location == null
                    : other._location != null && _location.EqualXYZ(other._location));
        }
    }
}
