namespace Velroren.Ocean.Core
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Help to fire event from invocation list.
    /// </summary>
    public static class EventsHelper
    {
        /// <summary>
        /// Represents the behavior after an exception thrown during invoke event.
        /// </summary>
        public enum OnExceptionThrown
        {
            /// <summary>
            /// Abandons invoking rest delegates.
            /// </summary>
            Abandon,

            /// <summary>
            /// Continues to invoke rest delegates.
            /// </summary>
            Continue
        }

        /// <summary>
        /// Invokes each delegate with the given arguments and gets exceptions occured.
        /// </summary>
        /// <param name="del">A delegate instance</param>
        /// <param name="args">The argments to be invoked.</param>
        /// <returns>Exceptions occured.</returns>
        public static Collection<Exception> DoRaiseEvent(Delegate del, params object[] args)
        {
            // By default every handler runs even after one throws, and all of the exceptions are
            // collected.
            return DoRaiseEvent(OnExceptionThrown.Continue, del, args);
        }

        /// <summary>
        /// Invokes each delegate with the given arguments and gets exceptions occured.
        /// </summary>
        /// <param name="onExceptionThrownBehavior">Behavior on exceptions thrown in the invocation list</param>
        /// <param name="del">A delegate instance</param>
        /// <param name="args">The argments to be invoked.</param>
        /// <returns>Exceptions occured.</returns>
        public static Collection<Exception> DoRaiseEvent(OnExceptionThrown onExceptionThrownBehavior, Delegate del, params object[] args)
        {
            Collection<Exception> exceptions = new Collection<Exception>();
            // With no subscribers the result is an empty collection, never null.
            if (del != null)
            {
                foreach (Delegate listener in del.GetInvocationList())
                {
                    try
                    {
                        // DynamicInvoke wraps a handler's exception in a
                        // TargetInvocationException. Only that wrapper is caught, and any other
                        // exception propagates.
                        listener.DynamicInvoke(args);
                    }
                    catch (TargetInvocationException e)
                    {
                        // The log names the whole multicast delegate, not the single listener that
                        // failed.
                        CoreLogger.Error(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                Resources.ExceptionCannotRaiseEvent,
                                del),
                            e.InnerException);
                        // Source is overwritten with the method of the combined delegate, which is
                        // usually the last subscriber and may not be the handler that threw.
                        e.InnerException.Source = del.Method.ToString();
                        exceptions.Add(e.InnerException);
                        if (onExceptionThrownBehavior == OnExceptionThrown.Abandon)
                        {
                            break;
                        }
                    }
                }
            }

            return exceptions;
        }
    }
}
