/*
 * Runs an action and routes any exception to a handler looked up by the exception's runtime type.
 * An exception with no handler is written to Trace and swallowed, so the caller carries on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    
    internal class Utilities
    {
        
        public static void ExceptionSafe(Action action,
            IDictionary<Type, Action<Exception>> act)
        {
            try
            {
                action();
            }
            
            catch (Exception ex)
            {
                Action<Exception> exceptionHandler;
                // The lookup uses the exact type, so a handler registered for IOException does not
                // receive a FileNotFoundException; an exception thrown by the handler itself
                // propagates.
                if (act.TryGetValue(ex.GetType(), out exceptionHandler))
                    exceptionHandler(ex);
                else //log and continue
                    Trace.WriteLine(string.Format("No handler for exception of type {0}",
                        ex.GetType()) + Environment.NewLine +
                        string.Format("Message: {0}", ex.Message));
                    
            }
        }
    }
}
