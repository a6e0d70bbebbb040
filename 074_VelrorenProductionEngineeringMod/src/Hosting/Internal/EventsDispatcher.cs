/*
 * Invokes each handler in a delegate's invocation list separately, so one failing handler does not
 * stop the rest.
 */
using System;
using System.Reflection;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal
{
    internal static class EventsDispatcher
    {
        public static void Fire(bool rethrow, Delegate del, params object[] args)
        {
            if (del == null) return;
            Delegate[] targets = del.GetInvocationList();
            int n = 0;
            // The aggregate is created up front and collects every failure in invocation order.
            EventRaisingHostingException errs = new EventRaisingHostingException(ResourceStrings.ErrorsDuringRaiseEvent);
            foreach (Delegate local in targets)
            {
                try
                {
                    local.DynamicInvoke(args);
                }
                catch (Exception e)
                {
                    // DynamicInvoke wraps handler exceptions in TargetInvocationException;
                    // unwrapping records and rethrows the handler's own exception.
                    if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                    n++;
                    errs.Add(e);
                    CoreFacade.Debug(e.ToString());
                }
            }
            // With rethrow false, failures are only logged. With one failure that exception is
            // thrown as is; with several, the aggregate holding all of them is thrown.
            if (rethrow && n > 0)
            {
                if (n == 1)
                {
                    throw errs.FirstException;
                }
                throw errs;
            }
        }
    }
}
