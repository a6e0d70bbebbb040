using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.Infrastructure.System;


namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject
{
    /// <summary>
    /// Simple exception thrown when Null object cannot be constructed or cast.
    /// </summary>
    [Serializable]
    class NullFactoryException : Exception
    {
        /// <summary>
        /// Only the format-string constructor assigns this; every other constructor, including the
        /// deserializing one, leaves it null.
        /// </summary>
        readonly Exception m_InnerException;

        /// <summary>
        /// Initializes a new instance of the <see cref="NullFactoryException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public NullFactoryException(string message)
          : base(message)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="NullFactoryException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception.</param>
        public NullFactoryException(string message, Exception exception)
          : base(message, exception)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="NullFactoryException"/> class.
        /// </summary>
        /// <param name="inner">Inner exception.</param>
        /// <param name="format">Format string.</param>
        /// <param name="args">Format arguments.</param>
        public NullFactoryException(Exception inner, string format, params Object[] args)
          : base(string.Format(global::System.Globalization.CultureInfo.InvariantCulture, format, args), inner)
        {
            // Kept separately so ToString and GetObjectData can reach the inner exception passed
            // to this constructor.
            m_InnerException = inner;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="NullFactoryException"/> class.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected NullFactoryException(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }
        

        /// <summary>
        /// Implementation of ISerializable interface.
        /// We have to override this to include inner exception.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Both arguments are checked before anything is written to info.
            ArgumentValidation.CheckForNullReference(info, "info");
            ArgumentValidation.CheckForNullReference(context, "context");

            info.AddValue("NullFactoryInnerException", m_InnerException);

            base.GetObjectData(info, context);
        }


        /// <summary>
        /// Overrides standard ToString method to include more information.
        /// </summary>
        public override string ToString()
        {
            // Without a stored inner exception the text is exactly the base text.
            if (m_InnerException == null)
            {
                return base.ToString();
            }
            // The inner exception's text is appended directly, with no separator.
            return base.ToString()
                   + m_InnerException?.ToString();
        }
    }
}
