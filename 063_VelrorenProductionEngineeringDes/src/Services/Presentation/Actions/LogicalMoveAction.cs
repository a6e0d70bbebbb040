/*
 * Shifts the schematic positions of new items, pairing each new item with the old item at the same
 * index. It supplies the two overrides of MoveActionBase: the top-left corner of the old items,
 * and the per-item shift done through the network layout service. It returns no rules.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    /// <summary>
    /// Shift Equipments' schematic locations
    /// </summary>
    public class LogicalMoveAction : MoveActionBase
    {
        /// <summary>
        /// Fallback shift on both axes, used when the computed delta is not a number.
        /// </summary>
        private const int OffsetDelta = 30;
        private readonly INetworkLayoutService _networkLayoutService;
        /// <summary>
        /// Indexed in step with NewItemIds, so it must be at least as long as that array.
        /// </summary>
        private readonly DurableId[] _oldItemIds;

        /// <summary>
        /// Resolves the layout service for the network's default view from the service directory.
        /// </summary>
        public LogicalMoveAction(Network network, DurableId[] newItemIds,
                    DurableId[] oldItemIds, Point targetPosition) : 
                    this(newItemIds, oldItemIds, targetPosition, 
                          ServiceDirectory.GetService<IPositionServiceFactory>().CreateNetworkLayoutService(network.DefaultView))
        {
        }

        public LogicalMoveAction(DurableId[] newItemIds,
                                 DurableId[] oldItemIds, Point targetPosition,
                            INetworkLayoutService networkLayoutService) : 
                            base(newItemIds, targetPosition)
        {
            _networkLayoutService = networkLayoutService;
            _oldItemIds = oldItemIds;
        }

        protected override IEnumerable<IDomainRule> ShiftLocation(Point deltaShift, INuTransaction t)
        {
            // If either delta component is NaN, both components are replaced by 30, so the items
            // move by (30, 30).
            if (double.IsNaN(deltaShift.X) || double.IsNaN(deltaShift.Y))
            {
                deltaShift = new Point(OffsetDelta, OffsetDelta);
            }

            // Each new item is shifted relative to the old item at the same index; an old array
            // shorter than NewItemIds raises IndexOutOfRangeException.
            for (int i = 0; i < NewItemIds.Length; i++)
            {
                _networkLayoutService.ShiftLocation(NewItemIds[i], deltaShift, _oldItemIds[i]);
            }
            return Enumerable.Empty<IDomainRule>();
        }

        protected override Point GetTopLeftCornerPosition()
        {
            // The corner is taken from the old items' layout, not from the new items.
            return _networkLayoutService.GetTopLeftCorner(_oldItemIds);
        }
    }
}
