/*
 * Moves every member of a member's cluster to the anchor's physical position. Execute asks the
 * cluster engine for the clusters of the stored member and takes the first. It builds a
 * GeographicPoint from the anchor's physical longitude, latitude and height. It then passes that
 * point, with all the cluster's members, to RulesHelper.UpdateClusterMembersPhysicalLocation and
 * returns whatever rules that helper gives back.
 * AnchorPhysicalLocationMatchesSchematicLocationRule yields this rule after it sets the anchor's
 * physical location.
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
    public class ClusterMembersSharePhysicalLocationAsAnchorRule : IDomainRule
    {
        private readonly IGeographicClusterEngine<Equipment> _clusterEngine;
        private readonly Equipment _clusterMember;

        public ClusterMembersSharePhysicalLocationAsAnchorRule(Equipment clusterMember, IGeographicClusterEngine<Equipment> clusterEngine)
        {
            _clusterMember = clusterMember;
            _clusterEngine = clusterEngine;
        }

        public Equipment ClusterMember
        {
            get { return _clusterMember; }
        }

        /// <summary>
        /// Execute is not an iterator. The cluster lookup and the checks below run as soon as it is
        /// called, not when its result is enumerated.
        /// </summary>
        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            List<IGeographicCluster<Equipment>> clusters = _clusterEngine.GetClusters(_clusterMember.RepeatOnce(), new EquipmentConnectionProvider()).ToList();
            if (!clusters.Any())
            {
                return Enumerable.Empty<IDomainRule>();
            }

            IGeographicCluster<Equipment> geographicCluster = clusters.First();
            SurfaceLocation anchorLocation = geographicCluster.Anchor.Location as SurfaceLocation;
            // No rules are returned when the anchor has no SurfaceLocation or either physical
            // coordinate is NaN, so members are never moved to an undefined point.
            if (anchorLocation == null || !anchorLocation.PhysicalLatitude.IsNotNaN() || !anchorLocation.PhysicalLongitude.IsNotNaN())
            {
                return Enumerable.Empty<IDomainRule>();
            }

            // Longitude is passed first, latitude second and height third. For example, an anchor
            // at latitude 60, longitude 5 gives a point built from (5, 60, height).
            GeographicPoint anchorPoint = new GeographicPoint(anchorLocation.PhysicalLongitude, anchorLocation.PhysicalLatitude, anchorLocation.Height);
            return RulesHelper.UpdateClusterMembersPhysicalLocation(t, geographicCluster.GetAllMembers(), anchorPoint);
        }

        /// <summary>
        /// Rules are equal when their members share a DurableId. The hash comes from the member's
        /// Id.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as ClusterMembersSharePhysicalLocationAsAnchorRule);
        }

        public override int GetHashCode()
        {
            return _clusterMember.Id.GetHashCode();
        }

        private bool Equals(ClusterMembersSharePhysicalLocationAsAnchorRule other)
        {
            if (other == null) { return false; }
            return _clusterMember.DurableId == other._clusterMember.DurableId;
        }
    }
}
