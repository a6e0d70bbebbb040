/*
 * Drag handle for the overlay item held in its DataContext. Double-clicking switches an editable
 * item into edit mode and otherwise opens the inspector for the hosting window. Dragging adds the
 * drag delta to the container's current offset, clamps the result to the host Canvas and passes it
 * to MoveTo.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.Controls
{
    public class PositionableThumb : Thumb
    {
        public static readonly DependencyProperty IsMouseFocusedProperty =
            DependencyProperty.Register("IsMouseFocused", typeof(bool), typeof(PositionableThumb), new PropertyMetadata(false));

        public bool IsMouseFocused
        {
            get { return (bool)GetValue(IsMouseFocusedProperty); }
            set { SetValue(IsMouseFocusedProperty, value); }
        }
        public PositionableThumb()
        {
            MouseDoubleClick += MoveableThumb_MouseDoubleClick;
            DragDelta += MoveableThumb_DragDelta;
        }

        /// <summary>
        /// Gaining mouse capture sets IsMouseFocused and takes keyboard focus; losing capture
        /// changes neither of them here.
        /// </summary>
        protected override void OnIsMouseCaptureWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                IsMouseFocused = true;
                this.Focusable = true;
                Keyboard.Focus(this);
            }
            base.OnIsMouseCaptureWithinChanged(e);
        }

        private void MoveableThumb_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var moveable = this.DataContext as IPositionableItem;
            if (moveable != null)
            {
                if (moveable.CanEdit)
                {
                    moveable.IsEditing = true;
                }
                else
                {
                    // The inspector is opened with the handle of the window that hosts this thumb,
                    // and nothing happens when there is no presentation source.
                    var source = (HwndSource)PresentationSource.FromVisual(sender as UIElement);
                    if (source == null)
                    {
                        return;
                    }
                    ((SpectorService)OfmServices.SpectorService).OpenInspector(source.Handle);
                }
            }
        }

        private void MoveableThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            var moveable = this.DataContext as IPositionableItem;
            if (moveable == null)
            {
                return;
            }
            var item = WPFUtility.FindVisualAncestor<ListBoxItem>(this);
            // The ListBoxItem's offset within the Canvas is the item's current pixel position, and
            // the drag delta is added to it.
            var offset = VisualTreeHelper.GetOffset(item);
            var originalX = offset.X;
            var originalY = offset.Y;
            var parent = WPFUtility.FindVisualAncestor<Canvas>(this);
            if (parent != null)
            {
                // Double.CompareTo treats NaN as equal to NaN, so a NaN offset restarts that
                // coordinate at 0 instead of adding the delta.
                var y = originalY.CompareTo(double.NaN) == 0 ? 0 : originalY + e.VerticalChange;
                var x = originalX.CompareTo(double.NaN) == 0 ? 0 : originalX + e.HorizontalChange;

                // x is kept between 0 and the Canvas width minus the item width; for example, a
                // width of 800, an item width of 120 and x = 750 give 680. y is capped only at the
                // bottom, and a y at or below 0 makes PositionableItem.MoveTo leave the item where
                // it is.
                x = x < 0 ? 0 : (x > parent.ActualWidth - item.ActualWidth) ? parent.ActualWidth - item.ActualWidth : x;
                y = y > parent.ActualHeight - item.ActualHeight ? parent.ActualHeight - item.ActualHeight : y;
                moveable.MoveTo(x, y);
            }
        }
    }
}
