/*
 * Raises a multicast delegate one subscriber at a time, so an exception from one handler is logged
 * and collected instead of escaping to the code that raised the event. With Continue every
 * subscriber is tried, and with Abandon invocation stops at the first failure. The caller gets
 * back the collected exceptions, which is an empty collection when the delegate is null.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland
{
    using global::System;
    using global::System.Collections.ObjectModel;
    using global::System.Globalization;
    using global::System.Reflection;
    using Velroren.Production.Engineering.Model.Infrastructure.System;

    internal static class EventsHelper
    {
        internal enum OnExceptionThrown
        {
            Abandon,
            Continue
        }

        /// <summary>
        /// Defaults to Continue, so every subscriber runs even after one of them fails.
        /// </summary>
        public static Collection<Exception> DoRaiseEvent(Delegate del, params object[] args)
        {             
            return DoRaiseEvent(OnExceptionThrown.Continue, del, args);
        }

        public static Collection<Exception> DoRaiseEvent(OnExceptionThrown onExceptionThrownBehavior, Delegate del, params object[] args)
        {
            var exceptions = new Collection<Exception>();

            if (del != null)
            {
                // Because these events are multi-cast, need to retrieve them one-by-one.
                var invocationList = del.GetInvocationList();

                foreach (var invocation in invocationList)
                {
                    try
                    {
                        // Unhandled exceptions will be caught, otherwise they would cause Dll-Host to crash.
                        invocation.DynamicInvoke(args);
                    }
                    catch (TargetInvocationException ex)
                    {
                        NuLogger.Error(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                ResourceStrings.ExceptionCannotRaiseEvent, 
                                del),
                            ex.InnerException);

                        // The inner exception is collected instead of the wrapper, after its
                        // Source is replaced with the text of del.Method.
                        ex.InnerException.Source = del.Method.ToString();
                        exceptions.Add(ex.InnerException);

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
