/*
 * Attached properties that work as one-shot commands on a ScrollViewer. Setting AutoScrollToTop or
 * AutoScrollToLeft to true scrolls the viewer to that edge, and the callback then sets the
 * property back to false. Because it resets, the next true is a real change again and scrolls
 * again, while leaving a value at true never fires twice. Elements that are not ScrollViewers
 * accept the value but nothing happens.
 */
namespace Velroren.Production.Engineering.UI.Grid
{
    using System.Windows;
    using System.Windows.Controls;

    public class ScrollViewerBehavior
    {
        /// <summary>
        /// One-shot trigger for vertical scrolling. The default is false, so the first true always
        /// counts as a change.
        /// </summary>
        public static readonly DependencyProperty AutoScrollToTopProperty = DependencyProperty.RegisterAttached("AutoScrollToTop"
                                                                                                                 ,typeof(bool)
                                                                                                                 ,typeof(ScrollViewerBehavior)
                                                                                                                 ,new PropertyMetadata(false,(o,e) =>
                                                                                                                 {
                                                                                                                     // Only a ScrollViewer reacts; on any other element
                                                                                                                     // the value is stored and ignored.
                                                                                                                     var scrollViewer = o as ScrollViewer;
                                                                                                                     if (scrollViewer == null)
                                                                                                                     {
                                                                                                                         return;
                                                                                                                     }
                                                                                                                     // The reset below raises this callback again with
                                                                                                                     // false, and this check makes that second call do
                                                                                                                     // nothing.
                                                                                                                     if ((bool)e.NewValue)
                                                                                                                     {
                                                                                                                         scrollViewer.ScrollToTop();
                                                                                                                         // The reset happens after the scroll. It is written
                                                                                                                         // with SetValue, so afterwards the element holds a
                                                                                                                         // local value of false.
                                                                                                                         SetAutoScrollToTop(o,false);
                                                                                                                     }
                                                                                                                 }));

        /// <summary>
        /// Reads the current trigger state, which is false again right after a scroll.
        /// </summary>
        public static bool GetAutoScrollToTop(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoScrollToTopProperty);
        }

        public static void SetAutoScrollToTop(DependencyObject obj,bool value)
        {
            obj.SetValue(AutoScrollToTopProperty,value);
        }

        /// <summary>
        /// Horizontal counterpart of AutoScrollToTop; it scrolls to the left end with the same
        /// trigger-and-reset pattern.
        /// </summary>
        public static readonly DependencyProperty AutoScrollToLeftProperty = DependencyProperty.RegisterAttached("AutoScrollToLeft"
                                                                                                                 ,typeof(bool)
                                                                                                                 ,typeof(ScrollViewerBehavior)
                                                                                                                 ,new PropertyMetadata(false,(o,e) =>
                                                                                                                 {
                                                                                                                     var scrollViewer = o as ScrollViewer;
                                                                                                                     if (scrollViewer == null)
                                                                                                                     {
                                                                                                                         return;
                                                                                                                     }
                                                                                                                     if ((bool)e.NewValue)
                                                                                                                     {
                                                                                                                         scrollViewer.ScrollToLeftEnd();
                                                                                                                         // Resetting here lets the next true scroll left
                                                                                                                         // again, even if the user has scrolled right in
                                                                                                                         // between.
                                                                                                                         SetAutoScrollToLeft(o,false);
                                                                                                                     }
                                                                                                                 }));

        public static bool GetAutoScrollToLeft(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoScrollToLeftProperty);
        }

        public static void SetAutoScrollToLeft(DependencyObject obj,bool value)
        {
            obj.SetValue(AutoScrollToLeftProperty,value);
        }
    }
}
