using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.ImplBase
{
    /// <summary>
    /// Raises an event through the handler read once, so a handler removed on another thread
    /// between the test and the call does not fail; an event with no handler does nothing.
    /// </summary>
    public static class EventExtensions
    {
        public static void SafeInvoke<T>(this EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            handler?.Invoke(sender, args);
        }
    }
}
