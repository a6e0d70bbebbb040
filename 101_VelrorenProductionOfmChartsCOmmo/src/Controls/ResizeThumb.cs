/*
 * Resize handle whose own HorizontalAlignment and VerticalAlignment decide which edge of the
 * overlay item in its DataContext it drags. Only the left and right stretch handles change
 * anything. They pass the horizontal drag change to ScaleLeft or ScaleRight, and those methods
 * also recompute the height from the item's Ratio. Corner, top and bottom positions are recognised
 * but ignored.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Velroren.Production.Ofm.Charts.Common.Controls
{
    public class ResizeThumb : Thumb
    {
        public ResizeThumb()
        {
            DragDelta += ResizeThumb_DragDelta;
        }

        private void ResizeThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            var positionable = this.DataContext as IPositionableItem;
            if (positionable != null)
            {
                DragPositionableItem(e, positionable);
            }
            if (positionable != null)
            {
                // Update runs after any drag on a positionable item, including drags on handle
                // positions that change nothing.
                positionable.Update();
            }
            // Marking the event handled stops the bubbling DragDelta from reaching handlers higher
            // in the visual tree.
            e.Handled = true;
        }
        private void DragPositionableItem(DragDeltaEventArgs e, IPositionableItem positionable)
        {
            var horizontalDragTrigger = this.HorizontalAlignment;
            var verticalDragTrigger = this.VerticalAlignment;

            switch (GetDragPosition(horizontalDragTrigger, verticalDragTrigger))
            {
                case DragPosition.None:
                    break;
                case DragPosition.LeftTop:
                    break;
                case DragPosition.LeftStretch:
                    // In PositionableItem the left edge is clamped at 0 and kept at least 20
                    // pixels left of the right edge.
                    positionable.ScaleLeft(e.HorizontalChange);
                    break;
                case DragPosition.LeftBottom:
                    break;
                case DragPosition.RightTop:
                    break;
                case DragPosition.RightStretch:
                    // In PositionableItem the new width is at least 20 pixels; a shift of -100 on
                    // a width of 80 gives a width of 20.
                    positionable.ScaleRight(e.HorizontalChange);
                    break;
                case DragPosition.RightBottom:
                    break;
                case DragPosition.TopStretch:
                    break;
                case DragPosition.BottomStretch:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Maps the two alignments to a handle position. Left or Right combined with Top, Bottom or
        /// Stretch give the corners and side stretches, and Stretch combined with Top or Bottom
        /// gives the top or bottom edge. Any other combination, such as Center, or Stretch with
        /// Stretch, stays None. The three ifs test different horizontal values, so at most one of
        /// them assigns.
        /// </summary>
        private DragPosition GetDragPosition(HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment)
        {
            var dragPosition = DragPosition.None;
            if (horizontalAlignment == HorizontalAlignment.Left)
            {
                switch (verticalAlignment)
                {
                    case VerticalAlignment.Top:
                        dragPosition = DragPosition.LeftTop;
                        break;
                    case VerticalAlignment.Bottom:
                        dragPosition = DragPosition.LeftBottom;
                        break;
                    case VerticalAlignment.Stretch:
                        dragPosition = DragPosition.LeftStretch;
                        break;
                    default:
                        break;
                }
            }
            if (horizontalAlignment == HorizontalAlignment.Right)
            {
                switch (verticalAlignment)
                {
                    case VerticalAlignment.Top:
                        dragPosition = DragPosition.RightTop;
                        break;
                    case VerticalAlignment.Bottom:
                        dragPosition = DragPosition.RightBottom;
                        break;
                    case VerticalAlignment.Stretch:
                        dragPosition = DragPosition.RightStretch;
                        break;
                    default:
                        break;
                }
            }
            if(horizontalAlignment == HorizontalAlignment.Stretch)
            {
                switch (verticalAlignment)
                {
                    case VerticalAlignment.Top:
                        dragPosition = DragPosition.TopStretch;
                        break;
                    case VerticalAlignment.Bottom:
                        dragPosition = DragPosition.BottomStretch;
                        break;
                    default:
                        break;
                }
            }

            return dragPosition;
        }
    }
}
