using System;
using System.Runtime.Serialization;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Exception that is thrown if an invalid plug-in ID is used by constructing a plug-in identifier.
    /// </summary>
	/// <seealso cref="PluginIdentifier"/>
    [Serializable]
    public sealed class PluginIdentifierFormatException : Exception
    {
        /// <summary>
        /// Deserialization constructor, needed so this [Serializable] exception can be rebuilt from
        /// serialized data. It can stay private because the class is sealed and has no subclasses.
        /// </summary>
        private PluginIdentifierFormatException(SerializationInfo i, StreamingContext c) : base(i,c)
        {
        }

		/// <summary>
		/// Constructs an instance of this exception with a specified error message and a reference 
		/// to the inner exception that is the cause of this exception.
		/// </summary>
        public PluginIdentifierFormatException(String message, Exception inner) : base(message, inner)
        {
        }

		/// <summary>
		/// Constructs an instance of this exception.
		/// </summary>
        public PluginIdentifierFormatException()
        {
        }

        /// <summary>
		/// Constructs an instance of this exception with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error</param>
        public PluginIdentifierFormatException(String message) : base(message)
        {
        }
    }
}
