/*
 * Turns mouse and keyboard input on a WPF tree into selection changes on the INavigatorNode view
 * model held in DataContext. A mouse-down handler, registered to run even for handled events,
 * finds the TreeViewItem under the pointer. When MultiSelection is on, it picks a Shift range
 * among siblings, a Ctrl toggle or a single selection; each path ends in SetSelectedNodes.
 * Arrow-key releases resync the view model with the item WPF selected, context menus are
 * suppressed for items without menu entries, and NoHorizontalAutoScroll can block bring-into-view
 * scrolling.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Production.Engineering.UI.Tree
{
    public partial class TreeView
    {
        public static readonly DependencyProperty MultiSelectionProperty =
            DependencyProperty.Register("MultiSelection", typeof(bool), typeof(TreeView));

        public static readonly DependencyProperty NoHorizontalAutoScrollProperty =
            DependencyProperty.Register("NoHorizontalAutoScroll", typeof(bool), typeof(TreeView), new PropertyMetadata(false));

        public static readonly DependencyProperty IsAutoScrollEnabledProperty =
            DependencyProperty.Register("IsAutoScrollEnabled", typeof(bool), typeof(TreeView), new PropertyMetadata(true));

        public bool MultiSelection
        {
            get { return (bool)GetValue(MultiSelectionProperty); }
            set { SetValue(MultiSelectionProperty, value); }
        }

        public bool NoHorizontalAutoScroll
        {
            get { return (bool)GetValue(NoHorizontalAutoScrollProperty); }
            set { SetValue(NoHorizontalAutoScrollProperty, value); }
        }

        public bool IsAutoScrollEnabled
        {
            get { return (bool)GetValue(IsAutoScrollEnabledProperty); }
            set { SetValue(IsAutoScrollEnabledProperty, value); }
        }

        public TreeView()
        {
            InitializeComponent();
            // Passing true makes this handler run even after an inner element has already marked
            // MouseDown handled, so clicks on item content still reach the selection logic.
            AddHandler(MouseDownEvent, new MouseButtonEventHandler(TreeViewItem_MouseDown), true);
        }

        private static bool ShouldMinimallyModifySelection
        {
            // Tested as a bit mask, so Ctrl+Shift also counts, but the mouse handler checks the
            // Shift range first.
            get { return (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control; }
        }

        private bool ShouldExtendSelection
        {
            get
            {
                // Any() guarantees SelectedNodes[0] exists wherever this is true, which the mouse
                // handler and HandleExtendedSelection rely on.
                return MultiSelection
                    && ViewModel.SelectedNodes.Any()
                    && (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
            }
        }

        /// <summary>
        /// DataContext must implement INavigatorNode, or this cast throws.
        /// </summary>
        private INavigatorNode ViewModel { get { return (INavigatorNode)DataContext; } }

        /// <summary>
        /// Walks up visual parents from the clicked element to the nearest TreeViewItem, returning
        /// null when the source is not a DependencyObject or the top of the tree is reached.
        /// </summary>
        private static TreeViewItem FindTreeViewItem(object obj)
        {
            var dependencyObject = obj as DependencyObject;
            if (dependencyObject == null) return null;

            var item = dependencyObject as TreeViewItem;
            if (item != null) return item;

            return FindTreeViewItem(VisualTreeHelper.GetParent(dependencyObject));
        }

        /// <summary>
        /// The first selected node is the anchor; the range is taken from the parent's
        /// ChildNodesView, so it follows that view's order.
        /// </summary>
        private void HandleExtendedSelection(TreeItemViewModel item)
        {
            if (item != null && item.HasParent)
            {
                var parent = item.Parent as TreeItemViewModel;
                if (parent != null)
                {
                    var firstItemIndex = parent.ChildNodesView.IndexOf(ViewModel.SelectedNodes[0]);
                    var lastItemIndex = parent.ChildNodesView.IndexOf(item);
                    // If either node is missing from the view, the selection is left unchanged.
                    if (firstItemIndex > -1 && lastItemIndex > -1)
                    {
                        var extendedSelection = firstItemIndex.Sequence(lastItemIndex)
                            .Select(i => (INavigatorNode)parent.ChildNodesView.GetItemAt(i)).ToArray();

                        ViewModel.SetSelectedNodes(extendedSelection);
                    }
                }
            }
        }

        private void TreeViewItem_MouseRightButtonDown(object sender, MouseEventArgs e)
        {
            var item = sender as TreeViewItem;
            if (item != null)
            {
                item.IsSelected = true;
                // Marking handled stops the bubbling event from reaching ancestor TreeViewItems,
                // which would otherwise take the selection.
                e.Handled = true;
            }
        }


        private void TreeViewItem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var item = FindTreeViewItem(e.OriginalSource);
            if (item != null && item.DataContext is TreeItemViewModel)
            {
                var itemViewModel = item.DataContext as TreeItemViewModel;
                if (MultiSelection)
                {
                    // A Shift range is used only when the anchor and the clicked item share a
                    // parent; otherwise a Shift click falls through to the checks below.
                    if (ShouldExtendSelection && ((TreeItemViewModel)ViewModel.SelectedNodes[0]).Parent == itemViewModel.Parent)
                    {
                        HandleExtendedSelection(itemViewModel);
                    }
                    else if(ShouldMinimallyModifySelection)
                    {
                        // Ctrl toggles one item: with {A, B} selected, Ctrl-clicking B gives {A},
                        // and Ctrl-clicking C gives {A, B, C}.
                        var newSelection = ViewModel.SelectedNodes.Contains(itemViewModel)
                            ? ViewModel.SelectedNodes.Where(i => i != itemViewModel).ToArray()
                            : ViewModel.SelectedNodes.Union(new[] { itemViewModel }).ToArray();


                        ViewModel.SetSelectedNodes(newSelection);
                    }
                    else
                    {
                        // Saved before selecting and written back after, so a plain click leaves
                        // the item's edit mode as it was.
                        var editMode = itemViewModel.IsInEditMode;

                        // Union adds nothing new here, so right-clicking an already selected item
                        // keeps the whole selection instead of reducing it to one node.
                        if (e.RightButton == MouseButtonState.Pressed && itemViewModel.IsSelected)
                        {
                            ViewModel.SetSelectedNodes(ViewModel.SelectedNodes.Union(new[] { itemViewModel }).ToArray());
                        }
                        else
                        {
                            ViewModel.SetSelectedNodes(new INavigatorNode[] { itemViewModel });
                        }

                        itemViewModel.IsInEditMode = editMode;
                    }
                }
                else
                {
                    ViewModel.SetSelectedNodes(new INavigatorNode[] { itemViewModel });
                }
            }
        }

        private void TreeViewItem_KeyUp(object sender, KeyEventArgs e)
        {
            // WPF moves its own selection on arrow keys; on release, the view model is set to that
            // single item.
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                var item = sender as TreeViewItem;
                if (item != null && item.IsSelected)
                {
                    var itemViewModel = item.DataContext as TreeItemViewModel;
                    if (itemViewModel != null)
                    {
                        ViewModel.SetSelectedNodes(new INavigatorNode[] { itemViewModel });
                    }
                }

                // Handled for every Up or Down, even when nothing was selected, so ancestor items
                // do not repeat the work.
                e.Handled = true;
            }
        }

        private void Tree_OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var tw = e.Source as System.Windows.Controls.TreeView;
            if (tw != null)
            {
                if (tw.SelectedValue != null)
                {
                    var tivm = tw.SelectedValue as TreeItemViewModel;
                    // Setting Handled cancels the menu, so it opens only for items that have
                    // entries or are not TreeItemViewModels.
                    if (tivm != null && !tivm.HasMenuItems)
                        e.Handled = true;
                }
            }
        }

        private void TreeViewItem_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // A handled request is not scrolled by the enclosing ScrollViewer, so the view stays
            // put when the flag is true.
            e.Handled = NoHorizontalAutoScroll;
        }
    }
}
