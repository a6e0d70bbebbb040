/*
 * Marks a visual as cut or uncut by writing true or false to the shared IsCut property.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    public class CuttableVisual : Visual, ICuttableVisual
    {
        /// <summary>
        /// The explicit cast throws InvalidCastException when the context does not also implement
        /// IVisualContext.
        /// </summary>
        public CuttableVisual(ITransactionContext context, Id id) : base((IVisualContext)context, id)
        {
        }

        public void Cut()
        {
            SetValue(Properties.IsCut, true);
        }

        public void Uncut()
        {
            SetValue(Properties.IsCut, false);
        }
    }
}
