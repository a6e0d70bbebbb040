/*
 * Carries no data beyond Exception; its constructors only pass message and inner exception to the
 * base, so handlers can catch this case separately.
 */
using System;
using System.Runtime.Serialization;

namespace NORVOTOR.Data.Display
{
    [Serializable]
    public class InvalidUnitsException : Exception
    {
        /// <summary>
        /// With no message given, the base class supplies its default text.
        /// </summary>
        public InvalidUnitsException()
        {
        }

        public InvalidUnitsException(string message)
            : base(message)
        {
        }

        public InvalidUnitsException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected InvalidUnitsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
