/*
 * A value-aware counterpart of FilterableComboBox: the same filterable selector view model sits
 * behind LayoutRoot, and the control adds SelectedValuePath and a string SelectedValue. Every
 * non-null ItemsSource builds a new view model seeded with the current paths and selected item. A
 * change to DisplayMemberPath, SelectedValuePath, SelectedItem or SelectedValue calls
 * UpdateFilterVm, which rewrites all four into the view model. The view model's SelectedItem and
 * SelectedValue notifications are copied back onto the control. Inner selection changes bubble out
 * as SelectionChanged, and the binding trace level is held at Critical while the control is
 * loaded.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Common.Controls
{
    /// <summary>
    /// Interaction logic for ValueFilterableComboBox.xaml
    /// </summary>
    public partial class ValueFilterableComboBox
    {
        /// <summary>
        /// A change to a non-null collection rebuilds the view model through CreateFilterVm. A
        /// change to null is ignored.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable<object>),
                                        typeof(ValueFilterableComboBox),
                                        new PropertyMetadata(null, ItemsSourceChanged));

        /// <summary>
        /// The four selection-related properties share the same kind of callback, so setting any
        /// one of them pushes all four into the view model again.
        /// </summary>
        public static readonly DependencyProperty DisplayMemberPathProperty =
            DependencyProperty.Register(nameof(DisplayMemberPath), typeof(string), typeof(ValueFilterableComboBox),
                                        new PropertyMetadata(null, (sender, e) =>
                                        {
                                            (sender as ValueFilterableComboBox)?.UpdateFilterVm();
                                        }));

        public static readonly DependencyProperty SelectedValuePathProperty =
            DependencyProperty.Register(nameof(SelectedValuePath), typeof(string), typeof(ValueFilterableComboBox),
                                        new PropertyMetadata(null, (sender, e) =>
                                        {
                                            (sender as ValueFilterableComboBox)?.UpdateFilterVm();
                                        }));

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(ValueFilterableComboBox),
                                        new PropertyMetadata(null, (sender, e) =>
                                        {
                                            (sender as ValueFilterableComboBox)?.UpdateFilterVm();
                                        }));

        /// <summary>
        /// Typed as string, matching the view-model SelectedValue that
        /// _filterViewModel_PropertyChanged assigns to it directly.
        /// </summary>
        public static readonly DependencyProperty SelectedValueProperty = DependencyProperty.Register(nameof(SelectedValue), typeof(string), typeof(ValueFilterableComboBox), new PropertyMetadata(null,(sender, e) =>
        {
            (sender as ValueFilterableComboBox)?.UpdateFilterVm();
        }));

        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(SelectionChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler),
            typeof(ValueFilterableComboBox));

        public static readonly DependencyProperty EmptyTextProperty =
            DependencyProperty.Register(nameof(EmptyText), typeof(string), typeof(ValueFilterableComboBox),
                                        new FrameworkPropertyMetadata(string.Empty,
                                                                      OnEmptyTextChanged));


        /// <summary>
        /// Trace level captured on Loaded and restored on Unloaded.
        /// </summary>
        private SourceLevels _lastSourcesLevel;
        /// <summary>
        /// Null until the first non-null ItemsSource. Replaced each time CreateFilterVm runs.
        /// </summary>
        private FilterableSelectorViewModel<object> _filterViewModel;

        private static void ItemsSourceChanged(DependencyObject dep,
                                               DependencyPropertyChangedEventArgs e)
        {
            var comboBox = dep as ValueFilterableComboBox;

            if (e.NewValue != null)
            {
                comboBox?.CreateFilterVm();
            }
        }

        public IEnumerable<object> ItemsSource
        {
            get => (IEnumerable<object>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string DisplayMemberPath
        {
            get => (string)GetValue(DisplayMemberPathProperty);
            set => SetValue(DisplayMemberPathProperty, value);
        }

        public string SelectedValuePath
        {
            get => (string)GetValue(SelectedValuePathProperty);
            set => SetValue(SelectedValuePathProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public string SelectedValue
        {
            get => (string)GetValue(SelectedValueProperty);
            set => SetValue(SelectedValueProperty, value);
        }

        public event RoutedEventHandler SelectionChanged
        {
            add => AddHandler(SelectionChangedEvent, value);
            remove => RemoveHandler(SelectionChangedEvent, value);
        }

        public string EmptyText
        {
            get => (string)GetValue(EmptyTextProperty);
            set => SetValue(EmptyTextProperty, value);
        }

        private static void OnEmptyTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sender = (ValueFilterableComboBox)d;
            var oldValue = (string)e.OldValue;
            var newValue = sender.EmptyText;
            sender.OnEmptyTextChanged(oldValue, newValue);
        }
        /// <summary>
        /// Null or empty text is ignored, so clearing EmptyText leaves the view model's earlier
        /// text. Text set before the view model exists is applied by CreateFilterVm.
        /// </summary>
        protected virtual void OnEmptyTextChanged(string oldEmptyText, string newEmptyText)
        {
            if (!string.IsNullOrEmpty(newEmptyText))
            {
                _filterViewModel?.SetEmptyText(newEmptyText);
            }
        }

        /// <summary>
        /// Unlike FilterableComboBox, this method does not check for an existing view model. Each
        /// call creates a new one, subscribes to it and makes it LayoutRoot's DataContext, so
        /// filter state is rebuilt from the current DisplayMemberPath, SelectedValuePath and
        /// SelectedItem. SelectedValue is not passed to the constructor.
        /// </summary>
        private void CreateFilterVm()
        {
            if (ItemsSource == null)
            {
                return;
            }

            _filterViewModel = new FilterableSelectorViewModel<object>(ItemsSource, DisplayMemberPath, SelectedValuePath, SelectedItem);
            _filterViewModel.PropertyChanged += _filterViewModel_PropertyChanged;
            LayoutRoot.DataContext = _filterViewModel;

            if (!string.IsNullOrEmpty(EmptyText))
            {
                _filterViewModel.SetEmptyText(EmptyText);
            }
        }

        /// <summary>
        /// Copies selection back from the view model. Each assignment fires the control's property
        /// callback, which runs UpdateFilterVm and writes all four values back into the view model.
        /// There is no Dispatcher.Invoke here, and setting a dependency property from another
        /// thread throws, so these notifications are expected on the UI thread. Changes to the view
        /// model's ItemsSource are not mirrored.
        /// </summary>
        private void _filterViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FilterableSelectorViewModel<object>.SelectedItem))
            {
                SelectedItem = _filterViewModel.SelectedItem;
            }

            if (e.PropertyName == nameof(FilterableSelectorViewModel<object>.SelectedValue))
            {
                SelectedValue = _filterViewModel.SelectedValue;
            }
        }

        /// <summary>
        /// Writes in a fixed order: display path, item, value path, value, and then any non-empty
        /// EmptyText. Returns early until a view model exists. A SelectedValue set before then is
        /// not sent until one of the four properties changes again, because the constructor does
        /// not receive it.
        /// </summary>
        private void UpdateFilterVm()
        {
            if (_filterViewModel == null)
            {
                return;
            }

            _filterViewModel.DisplayMemberPath = DisplayMemberPath;
            _filterViewModel.SelectedItem = SelectedItem;
            _filterViewModel.SelectedValuePath = SelectedValuePath;
            _filterViewModel.SelectedValue = SelectedValue;

            if (!string.IsNullOrEmpty(EmptyText))
            {
                _filterViewModel.SetEmptyText(EmptyText);
            }
        }

        public ValueFilterableComboBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handling the preview event cancels the focus change. Only a move to an object whose
        /// exact type is TextBox is let through, so a null target or a TextBox subclass keeps focus
        /// where it is.
        /// </summary>
        private void PopupOnPreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus != null && e.NewFocus.GetType() == typeof(TextBox))
            {
                return;
            }

            e.Handled = true;
        }

        private void FilterableComboBoxOnLoaded(object sender, RoutedEventArgs e)
        {
            // The trace switch is static, so while this control is loaded, binding diagnostics
            // below Critical are suppressed for the whole application.
            _lastSourcesLevel = PresentationTraceSources.DataBindingSource.Switch.Level;
            PresentationTraceSources.DataBindingSource.Switch.Level = SourceLevels.Critical;
        }

        private void FilterableComboBoxOnUnloaded(object sender, RoutedEventArgs e)
        {
            PresentationTraceSources.DataBindingSource.Switch.Level = _lastSourcesLevel;
        }

        /// <summary>
        /// Raises this control's bubbling SelectionChanged with the inner selector's arguments
        /// wrapped, so outside handlers subscribe to the control instead of its inner selector.
        /// </summary>
        private void SelectorOnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RaiseEvent(new FilterableSelectionChangedEventArgs(SelectionChangedEvent, e));
        }
    }
}
