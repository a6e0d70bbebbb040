/*
 * Creates node visuals. The id overload binds a Node to a given id, and the other builds one from
 * the transaction context alone.
 */
using System.Collections.Concurrent;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork
{
    public class VisualNodeCheckoutFactory : IVisualCheckoutFactory<INode>
    {
        public INode Create(ITransactionContext context, Id id)
        {
            // The cast throws if the context is not also an IVisualContext.
            return new Node((IVisualContext)context, id);
        }

        public INode Create(ITransactionContext context)
        {
            return new Node(context);
        }
    }
}
