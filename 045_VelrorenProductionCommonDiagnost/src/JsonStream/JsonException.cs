/*
 * Declares an exception for JSON stream errors, taking an optional message.
 */
namespace Velroren.Production.Common.Diagnostics.JsonStream
{
	using System;

	public class JsonException : Exception
	{
		public JsonException()
		{

		}

		public JsonException(string message)
			:base(message)
		{

		}
	}
}
