using System.Windows;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    public class GeographicMoveActionFactory : IMoveActionFactory
    {
        private readonly IGeographicClusterEngine<Equipment> _clusterEngine;

        public GeographicMoveActionFactory(IGeographicClusterEngine<Equipment> clusterEngine)
        {
            _clusterEngine = clusterEngine;
        }

        public MoveActionBase Create(DurableId[] newItemIds, DurableId[] oldItemIds, Point targetPosition)
        {
            return new GeographicMoveAction(newItemIds, targetPosition, _clusterEngine);
        }
    }
}
