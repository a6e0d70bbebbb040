using System;
using System.Collections;
using System.Runtime.Serialization;

namespace Velroren.Ocean.Core
{
#pragma warning disable 0169
    /// <summary>
    /// Exception class signifying error when transaction locks objects failed.
    /// </summary>
    [Serializable]
    public class TransactionLockException : TransactionException
    {
        /// <summary>
        /// Not serialized; the deserialization constructor replaces it with an empty array, so the
        /// locked objects are lost across serialization.
        /// </summary>
        [NonSerializedAttribute]
        readonly IEnumerable objects;

        /// <summary>
        /// Construct the exception during deserialization.
        /// </summary>
        /// <param name="info">Serialized object data.</param>
        /// <param name="context">Serialization context.</param>
        protected TransactionLockException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Every constructor except the full one assigns an empty array, so Objects is never
            // null unless the caller passes null.
            this.objects = new object[0];
        }

        /// <summary>
        /// Construct an instance of this class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="inner">Chained exception if any.</param>
        public TransactionLockException(string message, Exception inner): this(message, inner, new object[0])
        {
        }
        /// <summary>
        /// Construct the default exception instance.
        /// </summary>
        public TransactionLockException()
        {
            this.objects = new object[0];
        }
        /// <summary>
        /// Construct the instance of the excpetion.
        /// </summary>
        /// <param name="message">Exception message to use.</param>
        public TransactionLockException(string message):
            base(message)
        {
            this.objects = new object[0];
        }

        /// <summary>
        /// Construct the instance of the excpetion.
        /// </summary>
        /// <param name="message">Exception message to use.</param>
        /// <param name="inner">Chained exception.</param>
        /// <param name="objects">Objects being passed for.</param>
        public TransactionLockException(string message, Exception inner, IEnumerable objects) :base(message, inner)
        {
            this.objects = objects;
        }
        /// <summary>
        /// Collection of objects being passed in the constructor.
        /// </summary>
        public IEnumerable Objects { get { return objects; } }
    }

#pragma warning restore 0169
}
