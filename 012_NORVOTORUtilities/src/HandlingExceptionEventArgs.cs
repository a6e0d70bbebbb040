using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// Fires when an excpetion has been raised within the context of the process.
    /// </summary>
    public class HandlingExceptionEventArgs : EventArgs
    {
        // In-Parameters //
        #region Constructor(s)

        /// <summary>
        /// Constructor
        /// </summary>
        public HandlingExceptionEventArgs(Exception ex)
        {
            // The single-argument form always reports at Low verbosity; callers wanting more
            // detail use the two-argument constructor.
            Exception = ex;
            Level = Verbosity.Low;
        }

        /// <summary>
        /// Handled and Rethrow start false, so a subscriber must set them explicitly to stop or
        /// rethrow.
        /// </summary>
        public HandlingExceptionEventArgs(Exception ex, Verbosity level)
        {
            Exception = ex;
            Level = level;
        }

        #endregion

        // Out-Parameters //
        #region Public Properties

        /// <summary>
        /// The Exception that is being raised through the context.
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// A Hint as to how verbose any information about the exception should be in its handling.
        /// </summary>
        public Verbosity Level { get; private set; }

        /// <summary>
        /// True if the subprocesses shouldn't bother with the exception.
        /// </summary>
        /// <remarks>
        /// The instigating handler should set this based on whether it was able to handle
        /// the exception or not.
        /// </remarks>
        public bool Handled { get; set; }

        /// <summary>
        /// True if the primary exception handler should rethrow the exception.
        /// </summary>
        /// <remarks>
        /// This allows client applications to catches any exceptions which would
        /// usually be swallowed by this library. However, clients MUST be prepared for both:
        /// - true as there can be more than one subscription.
        /// - false if no subscriber to catch exceptions
        /// </remarks>
        public bool Rethrow { get; set; }

        #endregion

        /// <summary>
        /// Controls the amount of information which should be in the reported exception. Low verbosity
        /// exceptions will generally suppress Debug-only information (such as unimportant COM exceptions), 
        /// and give caller-side information about the error. Higher verbosities show more information, but 
        /// may or may not produce the caller-side information.
        /// </summary>
        /// <remarks>If the caller of the exception gets a result code (HRESULT) from the execution, generally
        /// low verbosity should reflect the last probability that you get a HRESULT message.</remarks>
        public enum Verbosity { Low, Medium, High };
    }
}
