using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    /// <summary>
    /// Reports and manages an event feed that is looking for changes to the underlying schematic model.
    /// </summary>
    public class SchematicConnectionFeed : ConnectionFeed
    {
        public SchematicConnectionFeed()
            : this(new ConnectionChangeFactory())
        {
        }

        internal SchematicConnectionFeed(IConnectionChangeFactory factory)
            : base(new SchematicPositionsProvider(), factory)
        {
        }

        /// <summary>
        /// Any change to a node re-emits an event for every connection attached to it, so that
        /// paths follow the node's schematic location.
        /// </summary>
        protected override IEnumerable<IConnectionFeedEvent> GetNodeEvents(IReadOnlyNode node, IReadOnlyModel queryable)
        {
            return queryable.GetConnections(node.Id)
                .Select(id => GetConnectionEvent(id, queryable));
        }
    }
}
