using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Simulation
{
    /// <summary>
    /// An observable collection that adds a range of items with one notification, and whose
    /// notifications can be suspended while the caller holds a token.
    /// </summary>
    public class RangeObservableCollection<T> : ObservableCollection<T>
    {
        private int _suspended;

        public RangeObservableCollection()
        {
        }

        public RangeObservableCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>No change is announced until the token is disposed; disposing it announces nothing either.</summary>
        public IDisposable SuspendNotification => new DisposableToken(() => _suspended++, () => _suspended--);

        /// <summary>Adds the items and announces them as one reset.</summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
                Items.Add(item);
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_suspended == 0)
                base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (_suspended == 0)
                base.OnPropertyChanged(e);
        }
    }
}
