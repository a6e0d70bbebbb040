using System.Collections.Concurrent;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    /// <summary>
    /// One layer of the chain; reads fall through toward the tail.
    /// </summary>
    internal interface ITransactionSystemLink
    {
        T Get<T>(Id id, Property<T> property);
        IImmutablePropertyGraph GetSnapshot();

        /// <summary>
        /// Attempts to collapse the node into the 
        /// following nodes when performing rollbacks.
        /// </summary>
        /// <returns>
        /// Either the collapsed node, or self if the 
        /// node can't collapse.
        /// </returns>
        ITransactionSystemLink TryCollapse();
        /// <summary>
        /// Tells whether TryCollapse can merge this link into the next one.
        /// </summary>
        bool CanCollapse { get; }

        /// <summary>
        /// Receives the changes of the link above when that link collapses into this one.
        /// </summary>
        void Collapse(IImmutablePropertyGraph changes);
    }
}
