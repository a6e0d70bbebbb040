/*
 * An attached boolean property that, when set on a TreeViewItem, scrolls that item into view
 * whenever it becomes selected. Setting it to true subscribes a shared static handler to the
 * item's Selected event, and setting it back to false unsubscribes that handler.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Tree
{
    public static class TreeViewItemBehavior
    {
        /// <summary>
        /// Defaults to false, so items are unaffected until the property is set.
        /// </summary>
        public static readonly DependencyProperty IsBroughtIntoViewWhenSelectedProperty =
            DependencyProperty.RegisterAttached(
                "IsBroughtIntoViewWhenSelected",
                typeof(bool),
                typeof(TreeViewItemBehavior),
                new UIPropertyMetadata(false, OnIsBroughtIntoViewWhenSelectedChanged));

        public static bool GetIsBroughtIntoViewWhenSelected(TreeViewItem treeViewItem)
        {
            return (bool)treeViewItem.GetValue(IsBroughtIntoViewWhenSelectedProperty);
        }

        public static void SetIsBroughtIntoViewWhenSelected(TreeViewItem treeViewItem, bool value)
        {
            treeViewItem.SetValue(IsBroughtIntoViewWhenSelectedProperty, value);
        }

        /// <summary>
        /// Runs only when the value actually changes, so setting true twice does not add a second
        /// subscription. Elements other than TreeViewItem are ignored.
        /// </summary>
        static void OnIsBroughtIntoViewWhenSelectedChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            var item = depObj as TreeViewItem;
            if (item == null)
            {
                return;
            }

            if (!(e.NewValue is bool))
            {
                return;
            }

            if ((bool)e.NewValue)
            {
                item.Selected += OnTreeViewItemSelected;
                
            }
            else
            {
                item.Selected -= OnTreeViewItemSelected;
            }
        }

        static void OnTreeViewItemSelected(object sender, RoutedEventArgs e)
        {
            // Only react to the Selected event raised by the TreeViewItem
            // whose IsSelected property was modified.  Ignore all ancestors
            // who are merely reporting that a descendant's Selected fired.
            if (!Object.ReferenceEquals(sender, e.OriginalSource))
            {
                return;
            }

            var treeViewItem = e.OriginalSource as TreeViewItem;
            if (treeViewItem != null)
            {
                // Asks the enclosing scrolling host to scroll until the item is visible. The
                // sender check above guarantees that OriginalSource is the subscribed
                // TreeViewItem.
                treeViewItem.BringIntoView();
            }
        }

    }
}
