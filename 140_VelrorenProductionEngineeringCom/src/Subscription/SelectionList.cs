using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Common.Subscription
{
    /// <summary>One entry of a <see cref="SelectionList{T}"/>: an item and whether it is selected.</summary>
    public class SelectionItem<T> : INotifyPropertyChanged, IDisposable
    {
        private bool _isSelected;

        public SelectionItem(T item)
        {
            Item = item;
        }

        public T Item { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                    return;
                _isSelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised when the item is selected or deselected.</summary>
        public event EventHandler SelectionChanged;

        public void Dispose()
        {
            PropertyChanged = null;
            SelectionChanged = null;
        }

        public override string ToString() => Item?.ToString();
    }

    /// <summary>
    /// A list of items that can each be selected (for a list box with check boxes), bound to the
    /// dispatcher of the UI that shows it. Each selection change of an item is raised as the
    /// list's <see cref="SelectionChanged"/> with that entry as sender.
    /// </summary>
    public class SelectionList<T> : ObservableCollection<SelectionItem<T>>, IDisposable
    {
        public SelectionList(Dispatcher dispatcher)
        {
            Dispatcher = dispatcher;
        }

        public Dispatcher Dispatcher { get; }

        /// <summary>The selected items, in list order.</summary>
        public IEnumerable<T> SelectedItems => this.Where(entry => entry.IsSelected).Select(entry => entry.Item);

        public event EventHandler SelectionChanged;

        public SelectionItem<T> Add(T item)
        {
            var entry = new SelectionItem<T>(item);
            Add(entry);
            return entry;
        }

        protected override void InsertItem(int index, SelectionItem<T> item)
        {
            item.SelectionChanged += Item_SelectionChanged;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].SelectionChanged -= Item_SelectionChanged;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var entry in this)
                entry.SelectionChanged -= Item_SelectionChanged;
            base.ClearItems();
        }

        public void Dispose()
        {
            ClearItems();
            SelectionChanged = null;
        }

        private void Item_SelectionChanged(object sender, EventArgs e) => SelectionChanged?.Invoke(sender, e);
    }

    /// <summary>A subscription to the selection changes of a <see cref="SelectionList{T}"/>.</summary>
    public class SelectionChangedSubscription<T> : Velroren.Production.Engineering.Model.Infrastructure.Subscription.EventSubscription<SelectionList<T>, EventHandler>
    {
        public SelectionChangedSubscription(SelectionList<T> list, EventHandler handler)
            : base(list, handler, (x, y) => x.SelectionChanged -= y)
        {
            list.SelectionChanged += Fire;
        }

        private void Fire(object sender, EventArgs e)
        {
            if (IsActive)
                SubscriberDelegate(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (EventPublisher != null && !IsDisposed)
                EventPublisher.SelectionChanged -= Fire;
            base.Dispose(disposing);
        }
    }
}
