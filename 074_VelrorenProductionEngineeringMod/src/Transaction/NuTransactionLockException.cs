/*
 * Lock failure exception in the transaction layer that can hold the objects involved in the failed
 * lock. Only the constructor taking message, inner exception and objects stores a caller's
 * collection; the others store an empty array.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.Infrastructure.Transaction
{
    [Serializable]
    public class NuTransactionLockException : NuTransactionException
    {
        /// <summary>
        /// Marked NonSerialized, so this collection does not travel with a serialized exception.
        /// </summary>
        [NonSerialized]
        private readonly IEnumerable objects;

        protected NuTransactionLockException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.objects = new Object[0];
        }

        public NuTransactionLockException(String message, Exception inner, IEnumerable objects)
            : base(message, inner)
        {
            this.objects = objects;
        }

        public NuTransactionLockException(String message)
            : base(message)
        {
            this.objects = new Object[0];
        }

        public NuTransactionLockException()
        {
            this.objects = new Object[0];
        }
    }
}
