/*
 * Passes the given node add/remove arguments to NodesAddedRemoved subscribers, with this service
 * as the sender. If no one has subscribed, nothing happens.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
	public class NodesAddedRemovedService : INodesAddedRemovedService
	{
		public event EventHandler<NodesAddedRemovedEventArgs> NodesAddedRemoved;

		public void FireNodesAddedRemovedEvent(NodesAddedRemovedEventArgs args)
		{
			NodesAddedRemoved?.Invoke(this, args);
		}
	}
}
