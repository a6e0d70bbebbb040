/*
 * Committed base of the transaction chain, backed by a mutable property graph that is changed in
 * place. Reads return default when a value is missing, snapshots come from AsImmutable, and the
 * tail always collapses into itself. Collapse overwrites the graph with incoming changes, then
 * strips each changed entity marked deleted down to its preserved properties.
 */
using Velroren.Production.Common.Visualization.Primitives;
using System.Collections.Concurrent;
using System.Linq;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal sealed class TransactionSystemTail
        : ITransactionSystemLink
        , ITransactionSystemToken
    {
        private readonly IPropertyGraph _graph;

        /// <summary>
        /// Default construction creates its own PropertyGraph.
        /// </summary>
        public TransactionSystemTail()
            : this(new PropertyGraph())
        {
        }

        public TransactionSystemTail(IPropertyGraph graph)
        {
            _graph = graph;
        }

        public bool CanCollapse => true;

        public T Get<T>(Id id, Property<T> property)
        {
            return _graph.Get(id, property, out T value)
                ? value
                : default; // not instantiated => return default
        }

        public void Set<T>(Id id, Property<T> property, T value)
        {
            _graph.Set(id, property, value);
        }

        public IImmutablePropertyGraph GetSnapshot()
        {
            return _graph.AsImmutable();
        }

        public ITransactionSystemLink TryCollapse()
        {
            return this;
        }

        public void Collapse(IImmutablePropertyGraph changes)
        {
            _graph.Overwrite(changes);

            // clear deleted things
            foreach (var id in changes.Keys)
            {
                var properties = _graph[id];
                // Example: changes {x: IsDeleted=true}; after the overwrite, x keeps only
                // properties whose key IsPreserved.
                if (properties.Get(Properties.IsDeleted))
                {
                    // keep only the preserved properties
                    _graph.Overwrite(id, properties.Where(kvp => kvp.Key.IsPreserved));
                }
            }
        }
    }
}
