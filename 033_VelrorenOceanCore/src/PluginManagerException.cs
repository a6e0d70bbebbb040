using System;
using System.ComponentModel;

namespace Velroren.Ocean.Core
{
	/// <summary>
	/// Represents errors that occur during application execution due to problems in accessing plugins.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class PluginManagerException : Exception
	{

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		public PluginManagerException()
		{}

		/// <summary>
		/// Initializes a new instance of this class with a specified error message.
		/// </summary>
		public PluginManagerException(string message):base(message)
		{}

		/// <summary>
		/// Initializes a new instance of this class with a specified error message and 
		/// a reference to the inner exception that is the cause of this exception.
		/// </summary>
		public PluginManagerException(string message, Exception inner):base(message, inner)
		{}

	}

}
