/*
 * Creates polygon visuals. The id overload binds a Polygon to a given id, and the other builds one
 * from the transaction context alone.
 */
using System.Collections.Concurrent;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork
{
    public class VisualPolygonCheckoutFactory : IVisualCheckoutFactory<IPolygon>
    {
        public IPolygon Create(ITransactionContext context, Id id)
        {
            // The cast throws if the context is not also an IVisualContext.
            return new Polygon((IVisualContext)context, id);
        }

        public IPolygon Create(ITransactionContext context)
        {
            return new Polygon(context);
        }
    }
}
