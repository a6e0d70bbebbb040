/*
 * Serializable exception that adds nothing to Exception; each constructor forwards its arguments,
 * so its type is what sets it apart.
 */
using System;
using System.Runtime.Serialization;

namespace NORVOTOR.Data.Display
{
    [Serializable]
    public class AmbiguousUnitsException : Exception
    {
        public AmbiguousUnitsException()
        {
        }

        public AmbiguousUnitsException(string message)
            : base(message)
        {
        }

        public AmbiguousUnitsException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds an instance from serialized data, restoring the base message and inner
        /// exception.
        /// </summary>
        protected AmbiguousUnitsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
