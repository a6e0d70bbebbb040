using System;
using Velroren.Production.Common.ActiveServices.ActiveObjects;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    /// <summary>
    ///     Takes a hint on how to dispose of an exception, which is then  picked up by the failure handling
    ///     wrapper(s) on the stack.
    /// </summary>
    internal enum WrappedExceptionDisposition
    {
        /// <summary>
        ///     Throws the exception to be picked up as a regular <see cref="Exception" />, including its
        ///     re-wrapping by each method in the callstack..
        /// </summary>
        Throw,

        /// <summary>
        ///     Ignores the exception and delegates any instruction further to the supervision methods.
        /// </summary>
        Ignore,

        /// <summary>
        ///     The supervision mechanism has issued a retry of the activeObject's Process method
        ///     silence unhandled exceptions or to retry on recoverable errors.
        /// </summary>
        Retry
    }
}
