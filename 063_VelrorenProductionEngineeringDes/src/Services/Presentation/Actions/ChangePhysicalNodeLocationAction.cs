using System.Collections.Generic;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    /// <summary>
    /// Moves equipment physically by handing the work to rules. It writes no location itself.
    /// </summary>
    public class ChangePhysicalNodeLocationAction : IDomainAction
    {
        private readonly IGeographicClusterEngine<Equipment> _clusterEngine;
        private readonly Equipment _equipment;
        private readonly GeographicPoint _location;

        public ChangePhysicalNodeLocationAction(Equipment equipment, GeographicPoint location, IGeographicClusterEngine<Equipment> clusterEngine)
        {
            _equipment = equipment;
            _location = location;
            _clusterEngine = clusterEngine;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // The cluster rule comes first. The anchor rule below depends on where the cluster
            // ends up after this move.
            yield return new ClusterMembersSharePhysicalLocationRule(_equipment, _location, _clusterEngine);

            // Updating the physical location may cause the anchor for the cluster moves. In that case, the might be an impact
            // to the schematic location of the anchor node.
            yield return new AnchorSchematicLocationMatchesPhysicalLocationRule(_equipment, _clusterEngine);
        }
    }
}
