/*
 * Exception type for unrecoverable application errors; its constructors are internal and pass the
 * message and inner exception through to the matching Exception constructors.
 */
namespace Velroren.Production.Ofm.Api
{
    using System;
    using Velroren.Production.Common.Diagnostics;

    /// <summary>
    /// An unrecoverable application error.
    /// </summary>
    public class OfmException : Exception
    {
        internal OfmException(IStatusReader operationStatus)
        {
        }

        internal OfmException(IStatusReader operationStatus, string message)
            : base(message)
        {
        }

        internal OfmException(IStatusReader operationStatus, string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
