/*
 * Binds a handler to a ProductionWorkspace's NameChanged event through the base subscription type,
 * which gets one lambda that adds the handler, one that removes it, and the weak-delegate flag
 * unchanged.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public class NamedChangedSubscription : Velroren.Production.Engineering.Model.Infrastructure.Subscription.StandardEventSubscription<ProductionWorkspace, EventArgs>
	{
		public NamedChangedSubscription(ProductionWorkspace eventPublisher, EventHandler<EventArgs> del, bool useWeakDelegate = false)
			: base(eventPublisher, del, delegate (ProductionWorkspace x, EventHandler<EventArgs> y)
			{
				x.NameChanged += y;
			}, delegate (ProductionWorkspace x, EventHandler<EventArgs> y)
			{
				x.NameChanged -= y;
			}, useWeakDelegate)
		{
		}
	}
}
