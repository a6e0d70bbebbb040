namespace Velroren.Production.Common.Diagnostics.JsonStream
{
	using System.Globalization;
	using System.IO;

	/// <summary>
	/// Writes JSON token by token to a text writer, with no whitespace; the caller puts the
	/// punctuation tokens in place.
	/// </summary>
	public class JsonWriter
	{
		private readonly TextWriter _writer;

		public JsonWriter(TextWriter writer)
		{
			_writer = writer;
		}

		public void Write(TokenKind kind)
		{
			switch (kind)
			{
			case TokenKind.ObjectStart: _writer.Write('{'); break;
			case TokenKind.ObjectEnd: _writer.Write('}'); break;
			case TokenKind.ArrayStart: _writer.Write('['); break;
			case TokenKind.ArrayEnd: _writer.Write(']'); break;
			case TokenKind.Colon: _writer.Write(':'); break;
			case TokenKind.Comma: _writer.Write(','); break;
			case TokenKind.Null: _writer.Write("null"); break;
			default: throw new JsonException("Token kind " + kind + " needs a value.");
			}
		}

		/// <summary>Writes a string value or key; null is written as the null literal.</summary>
		public void Write(string value)
		{
			if (value == null)
			{
				Write(TokenKind.Null);
				return;
			}

			_writer.Write('"');
			foreach (var c in value)
			{
				switch (c)
				{
				case '"': _writer.Write("\\\""); break;
				case '\\': _writer.Write("\\\\"); break;
				case '\b': _writer.Write("\\b"); break;
				case '\f': _writer.Write("\\f"); break;
				case '\n': _writer.Write("\\n"); break;
				case '\r': _writer.Write("\\r"); break;
				case '\t': _writer.Write("\\t"); break;
				default:
					if (c < ' ')
					{
						_writer.Write("\\u" + ((int)c).ToString("x4", CultureInfo.InvariantCulture));
					}
					else
					{
						_writer.Write(c);
					}
					break;
				}
			}
			_writer.Write('"');
		}
	}
}
