namespace Velroren.Production.Common.Diagnostics.JsonStream
{
	using System;

	/// <summary>
	/// One token read by <see cref="JsonReader"/>. Disposing a token hands it back to its reader
	/// for reuse, so it must not be read afterwards. The depths are those after the token: a start
	/// token counts itself, an end token no longer does.
	/// </summary>
	public sealed class JsonToken : IDisposable
	{
		public TokenKind kind;
		public int line;
		public int column;
		/// <summary>The text of a string; the literal text of a number or bool.</summary>
		public string stringValue;
		public int objectDepth;
		public int arrayDepth;

		internal IRecycler<JsonToken> recycler;

		public void Dispose()
		{
			var r = recycler;

			// A second Dispose does nothing, so a token is never handed out twice.
			recycler = null;
			if (r != null)
			{
				r.Recycle(this);
			}
		}
	}
}
