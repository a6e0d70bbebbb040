/*
 * Copies the schematic latitude and longitude of a cluster's anchor onto its physical latitude and
 * longitude, then hands over to ClusterMembersSharePhysicalLocationAsAnchorRule so the other
 * members follow the anchor. Execute asks the cluster engine for the clusters of the stored member
 * and works only on the first one. It takes the transaction lock on the anchor's location before
 * writing to it. Execute is an iterator, so none of this runs until the caller enumerates its
 * result.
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
    public class AnchorPhysicalLocationMatchesSchematicLocationRule : IDomainRule
    {
        private readonly Equipment _clusterMember;
        private readonly IGeographicClusterEngine<Equipment> _clusterEngine;

        public AnchorPhysicalLocationMatchesSchematicLocationRule(Equipment clusterMember, IGeographicClusterEngine<Equipment> clusterEngine)
        {
            _clusterMember = clusterMember;
            _clusterEngine = clusterEngine;
        }

        public Equipment ClusterMember
        {
            get { return _clusterMember; }
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // Only the first cluster is used. With no cluster, or with an anchor whose location is
            // not a SurfaceLocation, nothing changes and no follow-up rule is produced.
            List<IGeographicCluster<Equipment>> clusters = _clusterEngine.GetClusters(_clusterMember.RepeatOnce(), new EquipmentConnectionProvider()).ToList();
            IGeographicCluster<Equipment> cluster = clusters.FirstOrDefault();
            if (cluster == null)
            {
                yield break;
            }

            SurfaceLocation anchorLocation = cluster.Anchor.Location as SurfaceLocation;
            if (anchorLocation == null)
            {
                yield break;
            }

            // Both schematic values must be numbers. If either is NaN, the physical pair is left
            // as it is, but the follow-up rule below is still yielded.
            if (anchorLocation.SchematicLatitude.IsNotNaN() && anchorLocation.SchematicLongitude.IsNotNaN())
            {
                t.Lock(anchorLocation);
                anchorLocation.PhysicalLongitude = anchorLocation.SchematicLongitude;
                anchorLocation.PhysicalLatitude = anchorLocation.SchematicLatitude;
            }

            yield return new ClusterMembersSharePhysicalLocationAsAnchorRule(_clusterMember, _clusterEngine);
        }

        /// <summary>
        /// Two rules are equal when their members share a DurableId. The hash is taken from the
        /// member's Id.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as AnchorPhysicalLocationMatchesSchematicLocationRule);
        }

        public override int GetHashCode()
        {
            return _clusterMember.Id.GetHashCode();
        }

        private bool Equals(AnchorPhysicalLocationMatchesSchematicLocationRule other)
        {
            if (other == null) { return false; }
            return _clusterMember.DurableId == other._clusterMember.DurableId;
        }
    }
}
