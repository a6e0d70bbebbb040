using System;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>The calls that the view's managers make on the UI dispatcher.</summary>
    public interface IDispatcher
    {
        bool CheckAccess();

        void Invoke(Action action);

        void BeginInvoke(Action action);

        void BeginInvoke(Action action, DispatcherPriority priority);
    }

    /// <summary>An <see cref="IDispatcher"/> over a WPF dispatcher; with none, actions run at once.</summary>
    public class DispatcherWrapper : IDispatcher
    {
        private readonly Dispatcher dispatcher;

        public DispatcherWrapper(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        public bool CheckAccess() => dispatcher == null || dispatcher.CheckAccess();

        public void Invoke(Action action)
        {
            if (CheckAccess()) action();
            else dispatcher.Invoke(action);
        }

        public void BeginInvoke(Action action) => BeginInvoke(action, DispatcherPriority.Normal);

        public void BeginInvoke(Action action, DispatcherPriority priority)
        {
            if (dispatcher == null) action();
            else dispatcher.BeginInvoke(action, priority);
        }
    }
}
