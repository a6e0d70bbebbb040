/*
 * Gives a visual a selection state, kept in its IsSelected property and set by writing true or
 * false through the inherited SetValue.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    public class SelectableVisual : Visual, ISelectableVisual
    {
        public SelectableVisual(ITransactionContext context, Id id) : base(context, id)
        {
        }       

        /// <summary>
        /// Writes true without reading the current value first, so a repeated call writes it again.
        /// </summary>
        public void Select()
        {
            this.SetValue(Properties.IsSelected, true);
        }

        public void Deselect()
        {
            this.SetValue(Properties.IsSelected, false);
        }
    }
}
