// Stand-in for Actipro Ribbon for WPF (ActiproSoftware.Ribbon.Wpf), which can't be had here: the
// ribbon, its tabs, groups, application menu and quick access toolbar as plain WPF item controls
// that keep what is set on them and draw nothing of their own.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/ribbon", "ActiproSoftware.Windows.Controls.Ribbon")]
[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/ribbon", "ActiproSoftware.Windows.Controls.Ribbon.Controls")]

namespace ActiproSoftware.Windows.Controls.Ribbon
{
    public class Ribbon : ItemsControl
    {
        private Tab _selectedTab;
        private bool _isApplicationMenuOpen;

        public DeferrableObservableCollection<Tab> Tabs { get; } = new DeferrableObservableCollection<Tab>();
        public DeferrableObservableCollection<ContextualTabGroup> ContextualTabGroups { get; } = new DeferrableObservableCollection<ContextualTabGroup>();
        public string ApplicationButtonLabel { get; set; }
        public ObservableCollection<object> QuickAccessToolBarItems { get; } = new ObservableCollection<object>();
        public ObservableCollection<object> QuickAccessToolBarCommonItems { get; } = new ObservableCollection<object>();
        public Control ApplicationMenu { get; set; }
        public bool IsMinimized { get; set; }

        /// <summary>The tabs shown: the plain tabs and those of the active contextual groups.</summary>
        public ReadOnlyCollection<Tab> ActiveTabs
        {
            get
            {
                var tabs = new Collection<Tab>();
                foreach (var tab in Tabs) tabs.Add(tab);
                foreach (var group in ContextualTabGroups)
                    if (group.IsActive)
                        foreach (var item in group.Items)
                            if (item is Tab tab) tabs.Add(tab);
                return new ReadOnlyCollection<Tab>(tabs);
            }
        }

        public Tab SelectedTab
        {
            get => _selectedTab;
            set
            {
                if (_selectedTab == value) return;
                var old = _selectedTab;
                _selectedTab = value;
                if (old != null) old.IsSelected = false;
                if (value != null) value.IsSelected = true;
                SelectedTabChanged?.Invoke(this, new TabPropertyChangedRoutedEventArgs(old, value));
            }
        }

        public bool IsApplicationMenuOpen
        {
            get => _isApplicationMenuOpen;
            set
            {
                if (_isApplicationMenuOpen == value) return;
                _isApplicationMenuOpen = value;
                IsApplicationMenuOpenChanged?.Invoke(this, new BooleanPropertyChangedRoutedEventArgs(!value, value));
            }
        }

        public event EventHandler<TabPropertyChangedRoutedEventArgs> SelectedTabChanged;
        public event EventHandler<BooleanPropertyChangedRoutedEventArgs> IsApplicationMenuOpenChanged;
    }

    /// <summary>A collection whose change notifications can be held back during a batch of updates.</summary>
    public class DeferrableObservableCollection<T> : ObservableCollection<T>
    {
        private int _updateCount;
        private bool _changed;

        public void BeginUpdate() => _updateCount++;

        /// <summary>Ends a batch; the last one announces a reset when anything changed.</summary>
        public void EndUpdate()
        {
            if (--_updateCount > 0 || !_changed)
                return;
            _changed = false;
            OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (_updateCount > 0)
                _changed = true;
            else
                base.OnCollectionChanged(e);
        }
    }

    public class RibbonWindow : Window
    {
    }
}
