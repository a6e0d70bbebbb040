/*
 * Produces LogicalMoveAction instances for one stored network. Each Create call passes that
 * network on, so every action resolves its own layout service for the network's default view.
 */
using System.Windows;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    public class LogicalMoveActionFactory : IMoveActionFactory
    {
        private readonly Network _network;

        public LogicalMoveActionFactory(Network network)
        {
            _network = network;
        }

        public MoveActionBase Create(DurableId[] newItemIds, DurableId[] oldItemIds, Point targetPosition)
        {
            return new LogicalMoveAction(_network, newItemIds, oldItemIds, targetPosition);
        }
    }
}
