using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>
    /// The rows of an editable grid: each row that joins the collection is handed to the
    /// initializer (which subscribes to it or gives it defaults), each row that leaves it to the
    /// deinitializer; disposing the collection lets go of every row.
    /// </summary>
    public class GridItemCollection<T> : ThreadSafeCollection<T>, IDisposable
    {
        private readonly Action<T> _initializeItem;
        private readonly Action<T> _deinitializeItem;

        public GridItemCollection(Dispatcher dispatcher, Action<T> initializeItem = null, Action<T> deinitializeItem = null)
            : base(dispatcher)
        {
            _initializeItem = initializeItem;
            _deinitializeItem = deinitializeItem;
        }

        /// <summary>While true, rows that join the collection are dropped (the owner fills it again afterwards).</summary>
        public bool SuspendInsertItem { get; set; }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            if (SuspendInsertItem)
                return;
            base.InsertItem(index, item);
            InitializeItem(item);
        }

        protected override void SetItem(int index, T item)
        {
            _deinitializeItem?.Invoke(this[index]);
            base.SetItem(index, item);
            InitializeItem(item);
        }

        /// <summary>A row that stands for an object already there (the owner's own fill) is not initialized as a new one.</summary>
        private void InitializeItem(T item)
        {
            if (!(item is INewItem row) || row.IsNewInstance)
                _initializeItem?.Invoke(item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            _deinitializeItem?.Invoke(item);
        }

        protected override void ClearItems()
        {
            var items = new List<T>(this);
            base.ClearItems();
            foreach (var item in items)
                _deinitializeItem?.Invoke(item);
        }

        public void Dispose()
        {
            ClearItems();
        }
    }
}
