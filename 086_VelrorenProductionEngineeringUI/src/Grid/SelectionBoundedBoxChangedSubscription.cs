/*
 * Attaches a handler to a CustomDataGrid's SelectionBoundedBoxChanged event through
 * BasicEventSubscription, using lambdas that add and remove it. Each hooked CustomDataGridCell
 * holds one and disposes it on unhooking.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.UI.Grid
{
    public class SelectionBoundedBoxChangedSubscription : BasicEventSubscription<CustomDataGrid>
    {
        public SelectionBoundedBoxChangedSubscription(CustomDataGrid grid, EventHandler handler)
            : base(
                grid,
                handler,
                (x, y) => x.SelectionBoundedBoxChanged += y,
                (x, y) => x.SelectionBoundedBoxChanged -= y,
                false)
        {
        }
    }
}
