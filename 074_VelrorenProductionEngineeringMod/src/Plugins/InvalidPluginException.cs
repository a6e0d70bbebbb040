using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    /// <summary>
    /// Serializable works together with the protected (info, context) constructor so the exception
    /// can be serialized, for example across AppDomain boundaries. The runtime calls that
    /// constructor to rebuild the exception, and deserialization fails without it. Any field added
    /// to this class must also be written in a GetObjectData override and read back in that
    /// constructor, or its value is lost.
    /// </summary>
    [Serializable]
    public class InvalidPluginException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the System.Exception class.
        /// </summary>
        public InvalidPluginException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the System.Exception class with a specified
        /// error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public InvalidPluginException(string message) 
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the System.Exception class with a specified
        /// error message and a reference to the inner exception that is the cause of
        /// this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception.
        /// If the innerException parameter is not a null reference, the current exception
        /// is raised in a catch block that handles the inner exception.</param>
        public InvalidPluginException(string message, Exception inner)
            : base(message,inner)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the System.Exception class with serialized data.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo that holds the serialized
        /// object data about the exception being thrown.</param><param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual
        /// information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">The info parameter is null.</exception>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">The class name is null or System.Exception.HResult is zero (0).</exception>
        protected InvalidPluginException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
    }
}
