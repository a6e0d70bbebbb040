/*
 * Creates annotation visuals. The id overload binds an Annotation to a given id, and the other
 * builds one from the transaction context alone.
 */
using System.Collections.Concurrent;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork
{
    public class VisualAnnotationCheckoutFactory : IVisualCheckoutFactory<IAnnotation>
    {
        public IAnnotation Create(ITransactionContext context, Id id)
        {
            // The cast throws if the context is not also an IVisualContext.
            return new Annotation((IVisualContext)context, id);
        }

        public IAnnotation Create(ITransactionContext context)
        {
            return new Annotation(context);
        }
    }
}
