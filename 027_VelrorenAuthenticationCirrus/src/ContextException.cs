using System;

namespace Velroren.Authentication.Cirrus
{
    /// <summary>
    ///     Class represents the exception that is thrown when a <see cref="CurrentContext" /> cannot be processed,
    ///     containing the CurrentContext that was attempted to be processed.
    /// </summary>
    /// <remarks>
    ///     Refer to the <see cref="Exception" /> class for more information about the base class.
    /// </remarks>
    public class ContextException : Exception
    {
        /// <summary>
        ///     Class constructor for ContextException.
        /// </summary>
        /// <param name="innerException">The inner exception that caused the ContextException.</param>
        /// <param name="context">The context object that caused the ContextException.</param>
        public ContextException(Exception innerException, CurrentContext context) : base(innerException.Message,
            innerException)
        {
            // The context may be null when the failure came from a missing context.
            CurrentContext = context;
        }

        /// <summary>
        ///     Gets the context object that caused the ContextException.
        /// </summary>
        public CurrentContext CurrentContext { get; set; }
    }
}
