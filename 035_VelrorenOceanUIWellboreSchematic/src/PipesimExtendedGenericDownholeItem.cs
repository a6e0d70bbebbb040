/*
 * Routes the internal RenderSelection through a protected virtual method, so subclasses outside
 * this assembly can replace how the selection is drawn; by default it runs the base rendering.
 */
using System.Windows.Media;
using System.Windows.Markup;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class PipesimExtendedGenericDownholeItem : GenericDownholeItem
    {
        internal override void RenderSelection(DrawingContext drawingContext)
        {
        RenderSelectionVirtual(drawingContext);
            return;
        }

        protected virtual void RenderSelectionVirtual(DrawingContext drawingContext)
        {
            base.RenderSelection(drawingContext);
        }
    }
}
