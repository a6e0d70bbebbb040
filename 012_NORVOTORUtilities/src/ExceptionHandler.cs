using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// Routes exceptions first to HandlingException subscribers, then to the replaceable
    /// MainHandler instance.
    /// </summary>
    public class ExceptionHandler
    {
        /// <summary>
        /// A default instance is always present, so the static entry points reach the message box
        /// path unless MainHandler is replaced or set to null.
        /// </summary>
        private static ExceptionHandler myMainHandler = new ExceptionHandler();
        public static event HandlingExceptionEventHandler HandlingException;

        /// <summary>
        /// This method will fire the global HandlingException event and then call the main handler.
        /// </summary>
        public static void Handle(Exception ex)
        {
            // With no subscribers, handling goes straight to MainHandler and never rethrows.
            if (HandlingException != null)
            {
                // preserve stack trace before using external handler
                // this allows easier debugging in Visual Studio
                PreserveStackTrace(ex);

                var args = new HandlingExceptionEventArgs(ex);
                // Sender is null because the event is static; every subscriber sees the same args
                // object, so a later subscriber can overwrite Handled or Rethrow.
                HandlingException(null, args);
                // Handled is checked before Rethrow, so a subscriber setting both causes the
                // exception to be swallowed.
                if (args.Handled)
                    return;

                // we allow client applications to rethrow back to caller
                if (args.Rethrow)
                    throw ex;
            }

            // MainHandler has a public setter, so it can be null here.
            if (MainHandler is not null)
            {
                MainHandler.Handle(ex, false);
            }
        }

        /// <summary>
        /// This method will fire the global HandlingException event and then call the main handler.
        /// </summary>
        public static void HandleQuietlyInRelease(Exception ex)
        {
            if (HandlingException != null)
            {
                // preserve stack trace before using external handler
                // this allows easier debugging in Visual Studio
                PreserveStackTrace(ex);

                // Medium verbosity marks this path as quiet in release builds for subscribers.
                var args = new HandlingExceptionEventArgs(ex, HandlingExceptionEventArgs.Verbosity.Medium);
                HandlingException(null, args);
                if (args.Handled)
                    return;

                // we allow client applications to rethrow back to caller
                if (args.Rethrow)
                    throw ex;
            }

            if (MainHandler is not null)
            {
                // Passing true lets the main handler suppress the message in release builds when
                // details are not reported.
                MainHandler.Handle(ex, true);
            }
        }

        /// <summary>
        /// This is the main handler for any exceptions in the project. It can be overriden by another handler, but the default
        /// handler is in this library.
        /// </summary>
        protected virtual void Handle(Exception ex, bool quietInRelease)
        {
            try
            {
                // Release-build quiet mode applies only when the caller asked for it; Handle
                // always passes false and so always shows a message.
                bool isReleaseBuild = quietInRelease && IAppInfo.ReleaseBuild;
                bool reportExceptionDetails = ReportExceptionDetails;
                if (!reportExceptionDetails && isReleaseBuild)
                    return;

                string msg;
                bool debugBuild = quietInRelease && IAppInfo.DebugBuild;
                // LogException runs before the message is chosen; when it returns true and details
                // are hidden, the user gets a short notice instead of the stack trace. The base
                // LogException returns false, so the base handler always shows ex.ToString().
                if (LogException(ex, quietInRelease) && !reportExceptionDetails)
                {
                    if (debugBuild)
                    {
                        msg = "An unexpected error has been encountered.  Details about the error have been";
                    }
                    else
                    {
                        msg = "A severe error has been encountered.  Details about the error have been";
                    }
                    msg += " added to this workbook.  Please save and send it to software@vendor.example";
                    msg += " with a brief description of what action you were taking.";
                    MsgBox.ShowError(msg);
                }
                else
                {
                    if (debugBuild)
                    {
                        msg = "Caught Developer-Only Exception!" + Environment.NewLine + Environment.NewLine;
                    }
                    else
                    {
                        msg = "Caught Exception!" + Environment.NewLine + Environment.NewLine;
                    }
                    msg += ex.ToString();
                    MsgBox.ShowError(msg);
                }
            }
            catch (Exception exErr)
            {
                // Any failure while reporting still shows the original exception, and shows the
                // reporting failure only when details are enabled.
                MsgBox.ShowError(ex.ToString());

                if (ReportExceptionDetails)
                    MsgBox.ShowError(exErr.ToString());
            }
        }

        /// <summary>
        /// Handles exception by firing the HandlingException event but doesn't notify via message box.
        /// </summary>
        public static void HandleVeryQuietly(Exception ex)
        {
            if (HandlingException != null)
            {
                // preserve stack trace before using external handler
                // this allows easier debugging in Visual Studio
                PreserveStackTrace(ex);

                // High verbosity marks this as the silent path; without a subscriber that handles
                // it, nothing is shown unless ReportExceptionDetails is true.
                var args = new HandlingExceptionEventArgs(ex, HandlingExceptionEventArgs.Verbosity.High);
                HandlingException(null, args);

                if (args.Handled)
                    return;

                // we allow client applications to rethrow back to caller
                if (args.Rethrow)
                    throw ex;
            }

            if (MainHandler is not null)
            {
                // The base ReportExceptionDetails is always false, so only a derived handler can
                // make this path show anything.
                if (MainHandler.ReportExceptionDetails)
                {
                    MsgBox.ShowError("Caught Very Quiet Exception!" + Environment.NewLine + Environment.NewLine + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Checks if the given COM Exception is for the given HResult error. If so, return true so the caller can ignore the rest of
        /// the exception. Otherwise, throw the COM Exception so it can be handled by the normal exception handling routines.
        /// </summary>
        /// <param name="cex"></param>
        /// <param name="hr"></param>
        [CLSCompliant(false)]
        public static bool HandleCOMException(COMException cex, uint hr)
        {
            // false positive since we want a uint variable of return type of HResults to maximize compatibility with COMException
#pragma warning disable BHA0006 // Value of Type InvalidCastException must be equal to a constant.
            if ((int)hr == cex.ErrorCode)
            {
                // The cast compares bit patterns, so 0x8001010A matches the negative ErrorCode the
                // exception carries.
                return true;
            }
            else
            {
                PreserveStackTrace(cex);
                // A non-matching code is rethrown with its original stack, so callers only catch
                // the codes they listed.
                throw cex;
            }
#pragma warning restore BHA0006 // Value of Type InvalidCastException must be equal to a constant.
            }

            /// <summary>
            /// Checks if the given COM Exception is for the given HResults. If so, return true so the caller can ignore the rest of
            /// the exception. Otherwise, throw the COM Exception so it can be handled by the normal exception handling routines.
            /// </summary>
            /// <param name="cex"></param>
            /// <param name="hrs"></param>
            [CLSCompliant(false)]
        public static bool HandleCOMExceptions(COMException cex, uint[] hrs)
        {
            // Casting ErrorCode to uint keeps the same bits, letting it match the uint constants
            // in HResult.
            var hr = (uint)cex.ErrorCode;

            // An empty or null hrs never matches; null throws NullReferenceException before the
            // rethrow.
            foreach (uint h in hrs)
            {
                if (h == hr)
                {
                    return true;
                }
            }

            PreserveStackTrace(cex);
            throw cex;
        }

        /// <summary>
        /// Relies on a non-public method of the .NET Framework Exception type; if it is absent,
        /// GetMethod returns null and Invoke throws.
        /// </summary>
        public static void PreserveStackTrace(Exception ex)
        {
            // Call internal InternalPreserveStackTrace method on Exception
            // This allows stack trace to be preserved when calling .Throw()
            // to rethrow the exception.  
            typeof(Exception).GetMethod("InternalPreserveStackTrace", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ex, null);
        }

        /// <summary>
        /// Derived handlers return true once the exception has been stored, which switches Handle
        /// to the short user notice.
        /// </summary>
        protected virtual bool LogException(Exception ex, bool quietInRelease)
        {
            return false;
        }

        /// <summary>
        /// The base setter ignores the value, so assigning it has no effect unless a derived class
        /// overrides it.
        /// </summary>
        public virtual bool ReportExceptionDetails
        {
            get
            {
                return false;
            }
            set
            {
                // Override by child...
            }
        }

        public static ExceptionHandler MainHandler
        {
            get
            {
                return myMainHandler;
            }
            set
            {
                myMainHandler = value;
            }
        }

        /// <summary>
        /// Catches everything, including exceptions thrown by non-COM code inside the action.
        /// </summary>
        public static void Swallow(Action action)
        {
            try
            {
                action();
            }
            catch
            {
                // Silently swallow any exceptions
                // Sometimes we know that we will have a bad COM object, and
                // in these cases we just want to swallow the exception silently
                // instead of just having an empty try/catch with a comment to
                // ignore the exception in the code.
            }
        }

        [CLSCompliant(false)]
        public static class HResult
        {
            /// <summary>
            /// COM or OLE function was not completed because the server was busy. Please try again and your request should be completed.
            /// </summary>
            public const uint RPC_E_SERVERCALL_RETRYLATER = 0x8001010A;
            /// <summary>
            /// Server threw an exception.
            /// </summary>
            public const uint RPC_E_SERVERFAULT = 0x80010105;
            /// <summary>
            /// The name is not supported by type library
            /// </summary>
            public const uint DISP_E_UNKNOWNNAME = 0x80020006;
            /// <summary>
            /// Error while reading the object information.
            /// </summary>
            public const uint TYPE_E_INVDATAREAD = 0x80028018;
            /// <summary>
            /// Internal Microsoft Office error.
            /// </summary>
            public const uint VBA_E_IGNORE = 0x800AC472;
            /// <summary>
            /// unassigned memory location! A macro may have called Managed.Unload, or you're using a COM way too early!
            /// </summary>
            public const uint CANNOT_ACCESS = 0x800A03EC;
            /// <summary>
            /// Exception caused by a Microsoft machine, remote or local
            /// </summary>
            public const uint RPC_S_SERVER_UNAVAILABLE = 0x800706BA;
            /// <summary>
            /// Exception caused by a Microsoft machine, remote or local
            /// </summary>
            public const uint RPC_S_CALL_FAILED = 0x800706BE;
        }
    }

    /// <summary>
    /// Unlike HandleCOMException, this never throws on a mismatch and simply returns false.
    /// </summary>
    public static class ExceptionExtensions
    {
        /// <summary>
        /// A more-universal and cleaner-syntaxed COM Exception check.
        /// </summary>
        /// <param name="cex">The exception to check.</param>
        /// <param name="hr">The HResult to compare against.</param>
        /// <returns>True if the exception carries the given HResult, false otherwise.</returns>
        [CLSCompliant(false)]
        public static bool IsHResult(this COMException cex, uint hr)
        {
            // false positive since we want a uint variable of return type of HResults to maximize compatibility with COMException
#pragma warning disable BHA0006
            return (int)hr == cex.ErrorCode;
#pragma warning restore BHA0006
        }
    }
}
