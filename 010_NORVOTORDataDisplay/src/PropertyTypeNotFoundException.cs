/*
 * Serializable exception subclass whose four constructors each call the matching Exception
 * constructor and add no state.
 */
using System;
using System.Runtime.Serialization;

namespace NORVOTOR.Data.Display
{
    [Serializable]
    public class PropertyTypeNotFoundException : Exception
    {
        public PropertyTypeNotFoundException()
        {
        }

        public PropertyTypeNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException so its stack trace survives the wrapping.
        /// </summary>
        public PropertyTypeNotFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected PropertyTypeNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
