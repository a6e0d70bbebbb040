/*
 * Stages property changes in its own graph; committing hands an immutable view of that graph to
 * the next link, and snapshots are read from that link.
 */
using Velroren.Production.Common.Visualization.Primitives;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal sealed class TransactionContextLink : ContextLink
    {
        public TransactionContextLink(ITransactionSystemLink next)
            : this(next, new PropertyGraph())
        {

        }

        private TransactionContextLink(ITransactionSystemLink next, IPropertyGraph graph)
            : base(next, graph)
        {

        }

        public override IEnumerable<Id> Commit()
        {
            // Collapse receives the immutable view, and the ids returned are the keys this link's
            // graph holds.
            Next.Collapse(Graph.AsImmutable());
            return Graph.Keys;
        }

        public override IImmutablePropertyGraph GetSnapshot()
        {
            return Next.GetSnapshot();
        }

        /// <summary>
        /// A set here reports no additional affected ids.
        /// </summary>
        protected override IEnumerable<Id> OnSet(Id id)
        {
            return Enumerable.Empty<Id>();
        }

        /// <summary>
        /// Always returns this same link.
        /// </summary>
        public override ITransactionSystemLink TryCollapse()
        {
            return this;
        }
    }
}
