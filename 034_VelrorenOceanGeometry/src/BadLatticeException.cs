using System;
using System.Runtime.Serialization;

namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// Serializable, with the protected (info, context) constructor, so the exception keeps its
	/// message across serialization boundaries. The parameterless constructor passes an empty
	/// message.
	/// </summary>
	[Serializable]
	public class BadLatticeException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BadLatticeException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public BadLatticeException(string message) : base(message) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="BadLatticeException"/> class.
		/// </summary>
		public BadLatticeException() : this("") { }

		/// <summary>
		/// Initializes a new instance of the BadLatticeException class with a specified 
		/// error message and a reference to the inner exception that is the cause of 
		/// this exception
        /// </summary>
		/// <param name="message">The message.</param>
		/// <param name="innerException">The inner exception.</param>
		public BadLatticeException(string message, Exception innerException) : base(message, innerException) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="BadLatticeException"/> class with serialized data.
		/// </summary>
		/// <param name="info">The serialized object data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		protected BadLatticeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
