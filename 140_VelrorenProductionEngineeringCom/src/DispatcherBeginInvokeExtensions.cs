using System;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Common
{
    public static class DispatcherBeginInvokeExtensions
    {
        /// <summary>Queues the action on the dispatcher's thread; with no dispatcher it runs at once.</summary>
        public static void SafeBeginInvoke(this Dispatcher dispatcher, Action action)
        {
            if (dispatcher == null)
                action();
            else
                dispatcher.BeginInvoke(action);
        }
    }
}
