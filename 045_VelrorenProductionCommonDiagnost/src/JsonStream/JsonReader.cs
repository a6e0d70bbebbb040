namespace Velroren.Production.Common.Diagnostics.JsonStream
{
	using System.Collections.Generic;
	using System.IO;
	using System.Text;

	/// <summary>
	/// Splits JSON text into tokens with their line, column and nesting depths. Keys and string
	/// values both come as <see cref="TokenKind.String"/>. Disposed tokens are reused.
	/// </summary>
	public class JsonReader : IRecycler<JsonToken>
	{
		private readonly TextReader _reader;
		private readonly Stack<JsonToken> _spareTokens = new Stack<JsonToken>();
		private int _line = 1;
		private int _column;
		private int _objectDepth;
		private int _arrayDepth;

		public JsonReader(TextReader reader)
		{
			_reader = reader;
		}

		public void Recycle(JsonToken recyclable)
		{
			_spareTokens.Push(recyclable);
		}

		public IEnumerable<JsonToken> Tokenize()
		{
			int c;
			while ((c = Read()) >= 0)
			{
				if (char.IsWhiteSpace((char)c))
				{
					continue;
				}

				var token = _spareTokens.Count > 0 ? _spareTokens.Pop() : new JsonToken();
				token.recycler = this;
				token.line = _line;
				token.column = _column;
				token.stringValue = null;

				switch (c)
				{
				case '{': token.kind = TokenKind.ObjectStart; _objectDepth++; break;
				case '}': token.kind = TokenKind.ObjectEnd; _objectDepth--; break;
				case '[': token.kind = TokenKind.ArrayStart; _arrayDepth++; break;
				case ']': token.kind = TokenKind.ArrayEnd; _arrayDepth--; break;
				case ':': token.kind = TokenKind.Colon; break;
				case ',': token.kind = TokenKind.Comma; break;
				case '"': token.kind = TokenKind.String; token.stringValue = ReadString(); break;
				default: ReadLiteral(token, (char)c); break;
				}

				token.objectDepth = _objectDepth;
				token.arrayDepth = _arrayDepth;
				yield return token;
			}
		}

		private int Read()
		{
			var c = _reader.Read();
			if (c == '\n')
			{
				_line++;
				_column = 0;
			}
			else
			{
				_column++;
			}
			return c;
		}

		private string ReadString()
		{
			var sb = new StringBuilder();
			while (true)
			{
				var c = Read();
				if (c < 0)
				{
					throw new JsonException(string.Format("JSON Syntax error: unterminated string at line {0}, column {1}", _line, _column));
				}
				if (c == '"')
				{
					return sb.ToString();
				}
				if (c != '\\')
				{
					sb.Append((char)c);
					continue;
				}

				c = Read();
				switch (c)
				{
				case 'b': sb.Append('\b'); break;
				case 'f': sb.Append('\f'); break;
				case 'n': sb.Append('\n'); break;
				case 'r': sb.Append('\r'); break;
				case 't': sb.Append('\t'); break;
				case 'u':
					var hex = new char[4];
					for (var i = 0; i < 4; i++)
					{
						hex[i] = (char)Read();
					}
					sb.Append((char)System.Convert.ToInt32(new string(hex), 16));
					break;
				case '"':
				case '\\':
				case '/':
					sb.Append((char)c);
					break;
				default:
					throw new JsonException(string.Format("JSON Syntax error: bad escape in string at line {0}, column {1}", _line, _column));
				}
			}
		}

		/// <summary>Reads a number, true, false or null that starts with first.</summary>
		private void ReadLiteral(JsonToken token, char first)
		{
			var sb = new StringBuilder().Append(first);
			int next;
			while ((next = _reader.Peek()) >= 0 && (char.IsLetterOrDigit((char)next) || next == '.' || next == '-' || next == '+'))
			{
				sb.Append((char)Read());
			}

			var text = sb.ToString();
			token.stringValue = text;
			if (text == "true" || text == "false")
			{
				token.kind = TokenKind.Bool;
			}
			else if (text == "null")
			{
				token.kind = TokenKind.Null;
			}
			else if (long.TryParse(text, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out _))
			{
				token.kind = TokenKind.Integer;
			}
			else if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _))
			{
				token.kind = TokenKind.Double;
			}
			else
			{
				throw new JsonException(string.Format("JSON Syntax error: unexpected \"{0}\" at line {1}, column {2}", text, token.line, token.column));
			}
		}
	}
}
