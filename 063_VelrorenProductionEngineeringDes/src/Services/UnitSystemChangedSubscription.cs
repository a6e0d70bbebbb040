/*
 * Binds an event handler to an IUnitSystemService's CurrentWorkspaceUnitSystemChanged event by
 * giving the StandardEventSubscription base an attach lambda and a detach lambda.
 */
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using System;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal class UnitSystemChangedSubscription : StandardEventSubscription<IUnitSystemService, EventArgs>
    {
        /// <summary>
        /// The first lambda adds the handler and the second removes it; useWeakDelegate defaults to
        /// false and goes to the base unchanged.
        /// </summary>
        public UnitSystemChangedSubscription(IUnitSystemService eventPublisher, EventHandler<EventArgs> eventHandler, bool useWeakDelegate = false) : base(eventPublisher, eventHandler, (x, y) => {x.CurrentWorkspaceUnitSystemChanged += y;},(x, y) => {x.CurrentWorkspaceUnitSystemChanged -= y;},  useWeakDelegate)
        {

        }
    }
}
