using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// The base of the desktop's view models: property change notification, per-property errors,
    /// validation and commit of a dialog, contents that are disposed with it, and work queued to
    /// the UI thread.
    /// </summary>
    public abstract partial class ViewModel : INotifyPropertyChanged, IDataErrorInfo, IDisposable
    {
        private readonly List<IDisposable> _contents = new List<IDisposable>();
        private readonly List<ISubscription> _subscriptions = new List<ISubscription>();
        private readonly List<Task> _tasks = new List<Task>();

        private static Dispatcher _capturedDispatcher;

        /// <summary>The dispatcher captured at start-up, else the UI thread's, or the calling thread's when no application runs.</summary>
        public static Dispatcher CurrentDispatcher => _capturedDispatcher ?? Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;

        /// <summary>Keeps the calling (UI) thread's dispatcher as the one view models invoke on.</summary>
        public static void CaptureDispatcher()
        {
            _capturedDispatcher = Dispatcher.CurrentDispatcher;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised when this view model is disposed, so that what depends on it disposes too.</summary>
        public event EventHandler DisposeNotificationRequest;

        public virtual string Title => null;

        public virtual ImageSource Image => null;

        /// <summary>The validation errors of the view model as a whole, shown by its dialog.</summary>
        public System.Collections.ObjectModel.ObservableCollection<string> Errors { get; } = new System.Collections.ObjectModel.ObservableCollection<string>();

        public bool IsDisposed { get; private set; }

        /// <summary>What tells this view model apart from others of its type (for example its object's id).</summary>
        public virtual string Id => null;

        /// <summary>True when the view model validates.</summary>
        public bool IsValid => OnValidate();

        string IDataErrorInfo.Error => null;

        string IDataErrorInfo.this[string columnName] => GetPropertyError(columnName);

        /// <summary>Validates the view model; a dialog closes on OK only when it holds.</summary>
        public bool Validate() => OnValidate();

        /// <summary>Validates, then commits the edits.</summary>
        public bool Commit() => Validate() && OnCommit();

        public void Dispose()
        {
            if (IsDisposed)
                return;
            DisposeNotificationRequest?.Invoke(this, EventArgs.Empty);
            Dispose(true);
            IsDisposed = true;
            GC.SuppressFinalize(this);
        }

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(GetPropertyName(property));
        }

        /// <summary>The name of the property an expression such as () => Title reads.</summary>
        public static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            return ((MemberExpression)body).Member.Name;
        }

        /// <summary>The name of the property an expression such as (BoundaryNode b) => b.IsActive reads.</summary>
        public static string GetPropertyName<TSource, TProperty>(Expression<Func<TSource, TProperty>> property)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            return ((MemberExpression)body).Member.Name;
        }

        /// <summary>The error text of one property, or null when it is valid.</summary>
        protected virtual string GetPropertyError(string propertyName) => null;

        protected virtual bool OnValidate() => true;

        protected virtual bool OnCommit() => true;

        /// <summary>Queues a method on the UI thread.</summary>
        protected virtual void BeginInvoke(Action method, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            CurrentDispatcher.BeginInvoke(method, priority);
        }

        /// <summary>Keeps a content that is disposed with this view model, and hands it back.</summary>
        protected T RegisterContent<T>(T content)
        {
            if (content is IDisposable disposable)
                _contents.Add(disposable);
            return content;
        }

        /// <summary>Keeps each content of a collection (see <see cref="RegisterContent{T}"/>) and hands the collection back.</summary>
        protected ICollection<T> RegisterContentCollection<T>(IEnumerable<T> contents)
        {
            var list = contents.ToList();
            foreach (var content in list)
                RegisterContent(content);
            return list;
        }

        /// <summary>Disposes a content kept by <see cref="RegisterContent{T}"/> and forgets it.</summary>
        protected void UnregisterContent<T>(T content)
        {
            if (content is IDisposable disposable && _contents.Remove(disposable))
                disposable.Dispose();
        }

        protected void UnregisterContentCollection<T>(IEnumerable<T> contents)
        {
            foreach (var content in contents.ToList())
                UnregisterContent(content);
        }

        /// <summary>Keeps a subscription that is disposed with this view model, and hands it back.</summary>
        protected T RegisterSubscription<T>(T subscription) where T : ISubscription
        {
            _subscriptions.Add(subscription);
            return subscription;
        }

        /// <summary>Disposes and forgets the kept subscriptions to a publisher.</summary>
        protected void UnregisterSubscriptions(object publisher)
        {
            foreach (var subscription in _subscriptions.Where(item => Equals(item.Publisher, publisher)).ToList())
            {
                _subscriptions.Remove(subscription);
                subscription.Dispose();
            }
        }

        /// <summary>Keeps a started task of this view model while it runs, and hands it back.</summary>
        protected Task RegisterTask(Task task)
        {
            lock (_tasks)
            {
                _tasks.RemoveAll(item => item.IsCompleted);
                _tasks.Add(task);
            }

            return task;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            lock (_tasks)
                _tasks.Clear();
            foreach (var subscription in _subscriptions)
                subscription.Dispose();
            _subscriptions.Clear();
            foreach (var content in _contents)
                content.Dispose();
            _contents.Clear();
        }
    }
}
