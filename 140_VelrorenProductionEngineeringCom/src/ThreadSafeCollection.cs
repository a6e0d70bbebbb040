using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// A collection bound to a dispatcher: changes made on another thread are announced on the
    /// dispatcher's thread, where the UI that shows the collection listens.
    /// </summary>
    public class ThreadSafeCollection<T> : ObservableCollection<T>
    {
        private readonly Dispatcher _dispatcher;

        public ThreadSafeCollection(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public ThreadSafeCollection(Dispatcher dispatcher, IEnumerable<T> items)
            : base(items)
        {
            _dispatcher = dispatcher;
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_dispatcher == null || _dispatcher.CheckAccess())
                base.OnCollectionChanged(e);
            else
                _dispatcher.Invoke(() => base.OnCollectionChanged(e));
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (_dispatcher == null || _dispatcher.CheckAccess())
                base.OnPropertyChanged(e);
            else
                _dispatcher.Invoke(() => base.OnPropertyChanged(e));
        }
    }
}
