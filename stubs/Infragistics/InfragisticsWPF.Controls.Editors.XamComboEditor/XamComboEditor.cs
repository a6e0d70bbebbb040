// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Editors.XamComboEditor), which can't be
// had here: a combo editor that wraps each item of its ItemsSource in a ComboEditorItem and raises
// SelectionChanged when an item's selection changes, and DropDownOpening/DropDownClosed when its
// drop-down opens or closes. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Editors
{
    public partial class ComboEditorItem
    {
        private readonly XamComboEditor owner;
        private bool isSelected;

        internal ComboEditorItem(XamComboEditor owner, object data)
        {
            this.owner = owner;
            Data = data;
        }

        public object Data { get; }

        public bool IsEnabled { get; set; } = true;

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value)
                {
                    return;
                }

                isSelected = value;
                var changed = new[] { Data };
                owner.RaiseSelectionChanged(value ? changed : new object[0], value ? new object[0] : changed);
            }
        }
    }

    public partial class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(IList removedItems, IList addedItems)
        {
            RemovedItems = removedItems;
            AddedItems = addedItems;
        }

        public IList AddedItems { get; }

        public IList RemovedItems { get; }
    }

    public partial class XamComboEditor : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(IEnumerable), typeof(XamComboEditor),
            new PropertyMetadata(null, (d, e) => ((XamComboEditor)d).ResetItems()));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public ObservableCollection<ComboEditorItem> Items { get; } = new ObservableCollection<ComboEditorItem>();

        public string EmptyText { get; set; } = string.Empty;

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public event EventHandler<CancelEventArgs> DropDownOpening;

        public event EventHandler DropDownClosed;

        /// <summary>Opens (unless a DropDownOpening handler cancels) or closes the drop-down.</summary>
        public bool IsDropDownOpen
        {
            get { return isDropDownOpen; }
            set
            {
                if (value == isDropDownOpen)
                {
                    return;
                }

                if (value)
                {
                    var e = new CancelEventArgs();
                    DropDownOpening?.Invoke(this, e);
                    isDropDownOpen = !e.Cancel;
                }
                else
                {
                    isDropDownOpen = false;
                    DropDownClosed?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private bool isDropDownOpen;

        internal void RaiseSelectionChanged(IList added, IList removed)
        {
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(removed, added));
        }

        private void ResetItems()
        {
            Items.Clear();
            foreach (var item in (ItemsSource ?? new object[0]).Cast<object>())
            {
                Items.Add(new ComboEditorItem(this, item));
            }
        }
    }
}
