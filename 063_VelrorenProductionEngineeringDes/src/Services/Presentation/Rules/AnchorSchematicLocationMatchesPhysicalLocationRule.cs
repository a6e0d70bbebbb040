/*
 * Copies a cluster anchor's physical latitude and longitude into its schematic fields, the reverse
 * direction of AnchorPhysicalLocationMatchesSchematicLocationRule. Execute looks up the clusters
 * for the stored member, uses only the first, and locks the anchor's location in the transaction
 * before writing. It yields no follow-up rule, so its result is always empty. Because it is an
 * iterator, the change happens only when that empty result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Rules
{
    public class AnchorSchematicLocationMatchesPhysicalLocationRule : IDomainRule
    {
        private readonly Equipment _clusterMember;
        private readonly IGeographicClusterEngine<Equipment> _clusterEngine;

        public AnchorSchematicLocationMatchesPhysicalLocationRule(Equipment clusterMember, IGeographicClusterEngine<Equipment> clusterEngine)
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
            // If there is no cluster, or the anchor's location is not a SurfaceLocation,
            // enumeration ends without any change.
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

            // The copy happens only when both physical values are numbers. A NaN in either leaves
            // both schematic values untouched, so a half-set physical position is never copied
            // across.
            if (anchorLocation.PhysicalLatitude.IsNotNaN() && anchorLocation.PhysicalLongitude.IsNotNaN())
            {
                t.Lock(anchorLocation);
                anchorLocation.SchematicLongitude = anchorLocation.PhysicalLongitude;
                anchorLocation.SchematicLatitude = anchorLocation.PhysicalLatitude;
            }
        }

        /// <summary>
        /// Equality goes by the member's DurableId, and the hash by its Id.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as AnchorSchematicLocationMatchesPhysicalLocationRule);
        }

        public override int GetHashCode()
        {
            return _clusterMember.Id.GetHashCode();
        }

        private bool Equals(AnchorSchematicLocationMatchesPhysicalLocationRule other)
        {
            if (other == null) { return false; }
            return _clusterMember.DurableId == other._clusterMember.DurableId;
        }
    }
}
