/*
 * Collects an interaction's property changes in its own graph, as one link in a chain of
 * transaction links placed above the next link. Snapshots lay this graph over the next link's
 * snapshot. Committing only marks the link as ready. Once committed, TryCollapse folds the graph
 * into the next link and returns that link, so the caller can replace this one with it.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    //----------------------------------------------------------------------------------------------------------------------
    internal sealed class InteractionContextLink : ContextLink
    {
        //------------------------------------------------------------------------------------------------------------------
        public InteractionContextLink(ITransactionSystemLink next)
            : this(next, new PropertyGraph())
        {
        }

        public InteractionContextLink(ITransactionSystemLink next, IPropertyGraph graph)
            : base(next, graph)
        {
        }

        //------------------------------------------------------------------------------------------------------------------
        public override IEnumerable<Id> Commit()
        {
            _isCommitted = true;
            return Enumerable.Empty<Id>();
        }

        public override IImmutablePropertyGraph GetSnapshot()
        {
            // Values set in this link win over those of the next link, because this graph
            // overwrites the next link's snapshot.
            return Next.GetSnapshot().Overwrite(Graph.AsImmutable());
        }

        protected override IEnumerable<Id> OnSet(Id id)
        {
            yield return id;
        }

        public override ITransactionSystemLink TryCollapse()
        {
            Next = Next.TryCollapse();

            // Uncommitted changes stay apart from the next link, so the link keeps its place in
            // the chain.
            if (!_isCommitted)
            {
                return this;
            }

            if (!Next.CanCollapse)
            {
                return this;
            }

            Next.Collapse(Graph.AsImmutable());

            return Next;
        }
        
        //------------------------------------------------------------------------------------------------------------------
        private bool _isCommitted;
    }
}
