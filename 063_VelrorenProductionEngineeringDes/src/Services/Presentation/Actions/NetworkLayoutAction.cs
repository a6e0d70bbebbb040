/*
 * Places equipment in a network's default view through a layout service created for that view, all
 * within one transaction. The first wellhead is placed first, then every other item in list order,
 * each 50 units to the right of the previous one. When an item matches an entry in the optional
 * list of deleted equipment, that entry's stored view position is reused, and the row continues
 * from there. Each deleted entry is used by at most one item. No rules are returned.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;

    internal class NetworkLayoutAction : IDomainAction
    {
        private readonly IList<Equipment> equipmentList;
        private readonly IList<Equipment> deletedEquipmentList;
        private readonly Network network;
        private readonly IPositionServiceFactory positionServiceFactory;
        private readonly Point startPoint;

        public NetworkLayoutAction(Network network, IPositionServiceFactory positionServiceFactory, IList<Equipment> equipmentList, Point startPoint, IList<Equipment> deletedEquipmentList = null)
        {
            this.network = network;
            this.positionServiceFactory = positionServiceFactory;
            this.equipmentList = equipmentList;
            // Copied so that entries removed while matching never change the caller's list.
            this.deletedEquipmentList = deletedEquipmentList != null ? deletedEquipmentList.ToList() : null;
            this.startPoint = startPoint;
        }

        /// <inheritdoc />
        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            var positionService = this.positionServiceFactory.CreateNetworkLayoutService(this.network.DefaultView);

            var offset = 50;

            // Handle wellheads first.
            var wellheads = this.equipmentList.OfType<WellHead>().ToList();
            // Wellheads after the first stay in this sequence and are placed in list order.
            var
                nonWellheads
                =
                this.equipmentList.Except(wellheads.Take(1));
            var currentP = new Point(
                this.startPoint.X, this.startPoint.Y);
            var wellhead = wellheads.FirstOrDefault();

            // nextX and nextY carry the running position across all items, and a restored position
            // moves both. Example: start (0, 0) and a restored item at (400, 120) make the next
            // item land at (450, 120).
            var nextX = currentP.X;
            var nextY = currentP.Y;
            if (wellhead != null)
            {
                this.GetNodePosition(wellhead, positionService, ref nextX, ref nextY);

                var currentLoc = new Point(nextX, nextY);

                positionService.SetNodeLocation(wellhead, currentLoc, t);

                nextX += offset;
            }

            // Handle all other equipment
            foreach (var equipment in nonWellheads)
            {
                this.GetNodePosition(equipment, positionService, ref nextX, ref nextY);

                var currentLoc = new Point(nextX, nextY);

                positionService.SetNodeLocation(equipment, currentLoc, t);

                nextX += offset;
            }

            // All changes go through the layout service and the transaction, so there is nothing
            // left for rules to check.
            return Enumerable.Empty<IDomainRule>();
        }

        /// <summary>
        /// Leaves x and y unchanged unless a matching deleted entry has a stored location whose
        /// coordinates are both not NaN.
        /// </summary>
        private void GetNodePosition(Equipment equipment, INetworkLayoutService svc, ref double x, ref double y)
        {
            var deleted = this.GetDeletedEquipmentToBeRestored(equipment);
            if (deleted == null)
            {
                return;
            }

            // The match is removed even when its stored location turns out to be NaN, so it cannot
            // be matched again.
            this.deletedEquipmentList.Remove(deleted);

            var point = svc.GetNodeLocation(deleted.DurableId);
            if (DataHelper.IsNotNaN(point.X) && DataHelper.IsNotNaN(point.Y))
            {
                x = point.X;
                y = point.Y;
            }
        }

        private Equipment GetDeletedEquipmentToBeRestored(Equipment equipment)
        {
            var requiresDeleteEquipment = equipment;

            if (this.deletedEquipmentList == null || this.deletedEquipmentList.Count == 0)
            {
                return null;
            }

            // Prefers an entry with the same name and the same runtime type.
            var deletedEquipment = this.deletedEquipmentList.FirstOrDefault(
                x =>
                x.Name == requiresDeleteEquipment.Name &&
                x.GetType() == requiresDeleteEquipment.GetType());

            // fallback if no record was found with exact name, happens if user renames objects during deletion (unlikely)
            if (deletedEquipment == null)
            {
                // The fallback matches on type alone, so it can return any remaining entry of that
                // type.
                deletedEquipment = this.deletedEquipmentList.FirstOrDefault(x => x.GetType() == requiresDeleteEquipment.GetType());
            }

            return deletedEquipment;
        }
    }
}
