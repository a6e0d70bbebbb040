using System;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Common
{
    public static class DispatcherExtensions
    {
        /// <summary>Runs the action on the dispatcher's thread: at once when called there, else by Invoke.</summary>
        public static void SafeInvoke(this Dispatcher dispatcher, Action action)
        {
            if (dispatcher == null || dispatcher.CheckAccess())
                action();
            else
                dispatcher.Invoke(action);
        }
    }
}
