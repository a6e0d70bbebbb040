/*
 * Code-behind for a selector list from which the user can drag an item. A left-button press
 * records the pointer position. A later mouse move with the button still held starts a copy drag
 * once the pointer has moved past the system minimum drag distance on either axis. The payload is
 * the data item behind the ListBoxItem under the pointer, stored under the "SelectorItem" format.
 * It also exposes an IsDragDropEnabled dependency property for binding.
 */
using Velroren.Production.Ofm.Common.Utilities;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.Common.Controls
{
    /// <summary>
    /// Interaction logic for ItemSelectorView.xaml
    /// </summary>
    public partial class ItemSelectorView : UserControl
    {
        /// <summary>
        /// Registered under the name in IsDragDropEnabledPropertyName, which matches the CLR property
        /// name, with no metadata, so the default is false.
        /// </summary>
        public static DependencyProperty IsDragDropEnabledProperty =
            DependencyProperty.Register(IsDragDropEnabledPropertyName, typeof(bool), typeof(ItemSelectorView), null);

        /// <summary>
        /// Must stay equal to the CLR property name below, so XAML setters and bindings reach the
        /// registered property.
        /// </summary>
        public const string IsDragDropEnabledPropertyName = "IsDragDropEnabled";

        public bool IsDragDropEnabled
        {
            get { return (bool)GetValue(IsDragDropEnabledProperty); }
            set { SetValue(IsDragDropEnabledProperty, value); }
        }

        public ItemSelectorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Press position relative to the window root, since GetPosition(null) is used; the move
        /// handler compares against it.
        /// </summary>
        private Point startPoint;

        private void lstSelectedVariables_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startPoint = e.GetPosition(null);
        }

        private void lstSelectedVariables_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            Point mousePos = e.GetPosition(null);
            // Only magnitude matters, so any direction counts: a press at (10,10) and a move to
            // (10,3) give diff (0,7), which starts a drag if 7 exceeds the vertical minimum.
            Vector diff = startPoint - mousePos;

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    ListBox listBox = sender as ListBox;
                    
                    // Walks up from the element actually hit, such as content inside the item
                    // template, to its container; the check below skips the drag when none is
                    // found.
                    ListBoxItem item = WPFUtility.FindVisualAncestor<ListBoxItem>((DependencyObject)e.OriginalSource);

                    if ((listBox != null) && (listBox.ItemContainerGenerator != null) && (item != null))
                    {
                        // Get the item dragged
                        object myData = listBox.ItemContainerGenerator.ItemFromContainer(item);
                        if (myData != null)
                        {
                            // A drop target must ask for this format name to get the item back;
                            // DoDragDrop blocks until the drop finishes.
                            DataObject dragData = new DataObject("SelectorItem", myData);

                            // Initialize the drag & drop operation
                            DragDrop.DoDragDrop(item, dragData, DragDropEffects.Copy);
                        }
                    }
                }
            }
        }
    }
}
