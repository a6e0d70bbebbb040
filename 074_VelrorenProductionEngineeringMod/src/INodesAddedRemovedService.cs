using System;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
    /// <summary>
    /// Defines an NodesAddedRemoved event and one method to fire it with an object that contains event info.
    /// </summary>
    public interface INodesAddedRemovedService
    {
        /// <summary>
        /// Raised when nodes are added or removed.
        /// </summary>
        event EventHandler<NodesAddedRemovedEventArgs> NodesAddedRemoved;

        /// <summary>
        /// Fires NodesAddedRemoved event
        /// </summary>
        /// <param name="args">EventArgs for the event.</param>        
        void FireNodesAddedRemovedEvent(NodesAddedRemovedEventArgs args);
    }
}
