/*
 * Defines an internal, serializable exception type that adds no members beyond the standard
 * message, inner-exception and serialization constructors of Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache
{
	[Serializable]
	internal class DictionaryAccessorException : Exception
	{
		/// <summary>
		/// Keeps the causing exception as InnerException.
		/// </summary>
		public DictionaryAccessorException(string message, Exception inner) : base(message, inner)
		{
		}

		public DictionaryAccessorException()
		{
		}

		public DictionaryAccessorException(string message) : base(message)
		{
		}

		/// <summary>
		/// Lets the formatter rebuild the exception from serialized data.
		/// </summary>
		protected DictionaryAccessorException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
