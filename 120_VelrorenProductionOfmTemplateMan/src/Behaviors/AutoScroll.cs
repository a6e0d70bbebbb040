namespace Velroren.Production.Ofm.TemplateManager.Behaviors
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Interactivity;
    using Velroren.Production.Ofm.Common.Utilities;

    /// <summary>
    /// Scrolling mode
    /// </summary>
    public enum AutoScrollMode
    {
        /// <summary>
        /// Disabled
        /// </summary>
        Disabled,

        /// <summary>
        /// Scroll to right when ItemsControl has no keyboard focus
        /// </summary>
        HorizontalWhenNoKeyboardFocus,

        /// <summary>
        /// Scroll to bottom when ItemsControl has no keyboard focus
        /// </summary>
        VerticalWhenNoKeyboardFocus,

        /// <summary>
        /// Always scroll to right end 
        /// </summary>
        Horizontal,

        /// <summary>
        /// Always scroll to bottom
        /// </summary>
        Vertical,
    }

    /// <summary>
    /// Auto scrolls an ItemsControl associated when an item has been added to it
    /// </summary>
    public class AutoScroll : Behavior<ItemsControl>
    {
        #region Private Members

        /// <summary>
        /// Automatic scroll mode
        /// </summary>
        public static readonly DependencyProperty ScrollModeProperty =
        DependencyProperty.Register("Mode", typeof(AutoScrollMode), typeof(AutoScroll), new PropertyMetadata(AutoScrollMode.VerticalWhenNoKeyboardFocus));

        /// <summary>
        /// Items count watcher
        /// </summary>
        private static readonly DependencyProperty ItemsCountProperty =
            DependencyProperty.Register("ItemsCount", typeof(int), typeof(AutoScroll), new PropertyMetadata(0, (s, e) => ((AutoScroll)s).OnCountChanged()));

        #endregion

        #region Private Properties

        /// <summary>
        /// Gets the ScrollViewer of the owner ItemsControl.
        /// </summary>
        private ScrollViewer ScrollViewer { get; set; }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets automatic scroll mode
        /// </summary>
        public AutoScrollMode ScrollMode
        {
            // The dependency property is registered as "Mode" while the wrapper is named
            // ScrollMode; GetValue and SetValue go by the field, so the wrapper still reads and
            // writes it.
            get { return (AutoScrollMode)this.GetValue(ScrollModeProperty); }
            set { this.SetValue(ScrollModeProperty, value); }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Called when the Behavior gets Visibility and is about to start interacting with the AssociatedObject
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.Loaded += this.OnLoaded;
            this.AssociatedObject.Unloaded += this.OnUnloaded;
        }

        /// <summary>
        /// Called when the Behavior is being removed from the AssociatedObject, but before it has actually occurred.
        /// </summary>
        protected override void OnDetaching()
        {
            // Bindings are cleared before unhooking the handlers so detaching while loaded leaves
            // no live binding on the behavior.
            Clear();
            this.AssociatedObject.Loaded -= this.OnLoaded;
            this.AssociatedObject.Unloaded -= this.OnUnloaded;
            base.OnDetaching();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// On AssociatedObject loaded
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Routed Event Arguments</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Binding to ItemsSource.Count lets the count property fire OnCountChanged whenever
            // the collection reports a new Count; without a bound source the value stays 0 and
            // nothing scrolls.
            Binding binding = new Binding($"{nameof(ItemsControl.ItemsSource)}.Count")
            {
                Source = this.AssociatedObject,
                Mode = BindingMode.OneWay
            };

            // The binding is set on Loaded rather than OnAttached, so it only exists while the
            // control is in the visual tree; Unloaded clears it, and a reload sets it again.
            BindingOperations.SetBinding(this, ItemsCountProperty, binding);

            // The ScrollViewer is looked up among the ancestors of the control, so this needs the
            // control to already be in the visual tree; if none is found it stays null and every
            // mode does nothing.
            this.ScrollViewer = WPFUtility.FindVisualAncestor<ScrollViewer>(this.AssociatedObject);
        }

        /// <summary>
        /// On AssociatedObject unloaded
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// Clears bindings
        /// </summary>
        private void Clear()
        {
            // Clearing the binding stops count changes from reaching OnCountChanged after unload
            // or detach; ScrollViewer keeps its last value until the next load.
            BindingOperations.ClearBinding(this, ItemsCountProperty);
        }

        /// <summary>
        /// On number of items has been changed
        /// </summary>
        private void OnCountChanged()
        {
            // Runs on every count change, including removals, so deleting an item also scrolls to
            // the end.
            switch (this.ScrollMode)
            {
                case AutoScrollMode.Vertical:
                    ScrollViewer?.ScrollToBottom();
                    break;
                case AutoScrollMode.Horizontal:
                    ScrollViewer?.ScrollToRightEnd();
                    break;
                case AutoScrollMode.VerticalWhenNoKeyboardFocus:
                    // Focus is tested on the ScrollViewer, not the ItemsControl, so focus anywhere
                    // inside it suppresses the scroll while the user is typing.
                    if (ScrollViewer == null || ScrollViewer.IsKeyboardFocusWithin)
                    {
                        //Does not auto scroll when keyboard focus is within the scrollviewer
                        return;
                    }
                    ScrollViewer?.ScrollToBottom();
                    break;
                case AutoScrollMode.HorizontalWhenNoKeyboardFocus:
                    if (ScrollViewer == null || ScrollViewer.IsKeyboardFocusWithin)
                    {
                        //Does not auto scroll when keyboard focus is within the scrollviewer
                        return;
                    }
                    ScrollViewer?.ScrollToRightEnd();
                    break;
                default:
                    // Do nothing
                    break;
            }
        }
        #endregion
    }
}
