/*
 * Declares an exception type that adds no state and passes each constructor's arguments to
 * Exception.
 */
using System;

namespace Velroren.Production.Ofm.PrintManager.Exceptions
{
    public class PrintManagerException : Exception
    {
        public PrintManagerException()
        {
        }

        public PrintManagerException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException.
        /// </summary>
        public PrintManagerException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
