using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Engineering.GISNetwork.Events
{
    /// <summary>
    /// Factory for creating new visual comments or accessing existing ones.
    /// </summary>
    public class VisualCommentCheckoutFactory : IVisualCheckoutFactory<IComment>
    {
        /// <inheritdoc />
        public IComment Create(ITransactionContext context, Id id)
        {
            return new Comment((IVisualContext)context, id);
        }

        /// <inheritdoc />
        public IComment Create(ITransactionContext context)
        {
            return new Comment(context);
        }
    }
}
