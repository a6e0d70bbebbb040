/*
 * Wraps a filterable selector view model in a WPF control that exposes ItemsSource,
 * DisplayMemberPath, SelectedItem and EmptyText as dependency properties. The first non-null
 * ItemsSource creates one FilterableSelectorViewModel, which becomes LayoutRoot's DataContext.
 * Later property changes are pushed into it by UpdateFilterVm, and its SelectedItem and
 * ItemsSource notifications are copied back onto the control. Selection changes from the inner
 * selector are raised again as a bubbling SelectionChanged routed event. While the control is
 * loaded, the process-wide data-binding trace level is held at Critical.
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
    /// Interaction logic for FilterableComboBox.xaml
    /// </summary>
    public partial class FilterableComboBox
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable<object>),
                                        typeof(FilterableComboBox),
                                        new PropertyMetadata(null, ItemsSourceChanged));

        /// <summary>
        /// Only a non-null new value reaches CreateFilterVm. Setting ItemsSource to null leaves any
        /// existing view model and DataContext in place.
        /// </summary>
        private static void ItemsSourceChanged(DependencyObject dep,
                                               DependencyPropertyChangedEventArgs e)
        {
            var comboBox = dep as FilterableComboBox;

            if (e.NewValue != null)
            {
                comboBox?.CreateFilterVm();
            }
        }

        public static readonly DependencyProperty DisplayMemberPathProperty =
            DependencyProperty.Register(nameof(DisplayMemberPath), typeof(string), typeof(FilterableComboBox),
                                        new PropertyMetadata(null, AttributeChanged));

        /// <summary>
        /// Before the view model exists, UpdateFilterVm returns at once, so a DisplayMemberPath set
        /// early reaches the view model through the CreateFilterVm constructor call instead.
        /// </summary>
        private static void AttributeChanged(DependencyObject dep,
                                                 DependencyPropertyChangedEventArgs e)
        {
            (dep as FilterableComboBox)?.UpdateFilterVm();
        }

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(FilterableComboBox),
                                        new PropertyMetadata(null, SelectionItemChanged));

        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(SelectionChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler),
            typeof(FilterableComboBox));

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
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public event RoutedEventHandler SelectionChanged
        {
            add => AddHandler(SelectionChangedEvent, value);
            remove => RemoveHandler(SelectionChangedEvent, value);
        }

        /// <summary>
        /// Trace level captured on Loaded and written back on Unloaded.
        /// </summary>
        SourceLevels _lastSourcesLevel;

        private static void SelectionItemChanged(DependencyObject dep,
                                                 DependencyPropertyChangedEventArgs e)
        {
            (dep as FilterableComboBox)?.UpdateFilterVm();
        }


        public static readonly DependencyProperty EmptyTextProperty =
            DependencyProperty.Register(nameof(EmptyText), typeof(string), typeof(FilterableComboBox),
                                        new FrameworkPropertyMetadata(string.Empty,
                                                                      OnEmptyTextChanged));

        public string EmptyText
        {
            get => (string)GetValue(EmptyTextProperty);
            set => SetValue(EmptyTextProperty, value);
        }


        private static void OnEmptyTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sender = (FilterableComboBox)d;
            var oldValue = (string)e.OldValue;
            var newValue = sender.EmptyText;
            sender.OnEmptyTextChanged(oldValue, newValue);
        }
        /// <summary>
        /// Null or empty text is ignored, so clearing EmptyText keeps whatever text the view model
        /// last received. Text set before the view model exists is applied later by CreateFilterVm.
        /// </summary>
        protected virtual void OnEmptyTextChanged(string oldEmptyText, string newEmptyText)
        {
            if (!string.IsNullOrEmpty(newEmptyText))
            {
                FilterViewModel?.SetEmptyText(newEmptyText);
            }
        }

        public FilterableSelectorViewModel<object> FilterViewModel { get; set; }

        /// <summary>
        /// Runs once per control: after the view model exists, later ItemsSource values do not
        /// rebuild it. Where ValueFilterableComboBox passes SelectedValuePath as the third
        /// argument, this control passes an empty string.
        /// </summary>
        private void CreateFilterVm()
        {
            if (ItemsSource == null || FilterViewModel != null)
            {
                return;
            }

            FilterViewModel = new FilterableSelectorViewModel<object>(ItemsSource, DisplayMemberPath, string.Empty, SelectedItem);
            FilterViewModel.PropertyChanged += _filterViewModel_PropertyChanged;
            LayoutRoot.DataContext = FilterViewModel;

            if (!string.IsNullOrEmpty(EmptyText))
            {
                FilterViewModel.SetEmptyText(EmptyText);
            }
        }

        /// <summary>
        /// Mirrors view-model changes onto the control. Writing SelectedItem fires
        /// SelectionItemChanged, which runs UpdateFilterVm and writes the same item back into the
        /// view model. Dispatcher.Invoke runs the assignment synchronously on the control's thread,
        /// because a dependency property can only be set there.
        /// </summary>
        private void _filterViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FilterableSelectorViewModel<object>.SelectedItem))
            {
                Dispatcher.Invoke(() =>
                {
                    SelectedItem = FilterViewModel.SelectedItem;
                });
            }

            // Writing ItemsSource back re-enters ItemsSourceChanged, but CreateFilterVm returns
            // because FilterViewModel is already set.
            if (e.PropertyName == nameof(FilterableSelectorViewModel<object>.ItemsSource))
            {
                ItemsSource = FilterViewModel.ItemsSource;
            }
        }

        /// <summary>
        /// Pushes the current DisplayMemberPath, SelectedItem and any non-empty EmptyText into the
        /// view model. Does nothing until CreateFilterVm has run.
        /// </summary>
        private void UpdateFilterVm()
        {
            if (FilterViewModel == null)
            {
                return;
            }

            FilterViewModel.DisplayMemberPath = DisplayMemberPath;
            FilterViewModel.SelectedItem = SelectedItem;
            if (!string.IsNullOrEmpty(EmptyText))
            {
                FilterViewModel.SetEmptyText(EmptyText);
            }
        }

        public FilterableComboBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Marking the preview event handled cancels the focus move. Focus may only leave for an
        /// object whose exact type is TextBox; a null target or a TextBox subclass keeps focus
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
            // The trace switch is static and shared by every binding in the process, so the
            // suppression applies app-wide while this control is loaded.
            _lastSourcesLevel = PresentationTraceSources.DataBindingSource.Switch.Level;
            PresentationTraceSources.DataBindingSource.Switch.Level = SourceLevels.Critical;
        }

        private void FilterableComboBoxOnUnloaded(object sender, RoutedEventArgs e)
        {
            PresentationTraceSources.DataBindingSource.Switch.Level = _lastSourcesLevel;
        }

        /// <summary>
        /// Wraps the inner selector's arguments in a routed event raised from this control, so
        /// listeners attach to the control rather than to the inner selector.
        /// </summary>
        private void SelectorOnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RaiseEvent(new FilterableSelectionChangedEventArgs(SelectionChangedEvent, e));
        }
    }
}
