using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// Extension methods for strings
    /// You must use using NORVOTOR.Utilities; to access these extension methods
    /// </summary>
    public static class StringFunctions
    {
		#region Padding

		// META: PadCenter
		public static string PadCenter(this string str, int width, char padChar)
		{
			// Blank input yields width pad chars, and input of width or more is cut to width; any
			// odd pad char goes on the right.
			if (string.IsNullOrWhiteSpace(str)) return new string(padChar, width);
			if (width <= str.Length) return str.Substring(0, width);

			int padLength = width - str.Length;

			return str
				.PadLeft(str.Length + (padLength / 2), padChar)
				.PadRight(width, padChar);
		}

		#endregion

		#region Substring

		public static string Left(this string sourceString, int numChars)
		{
			return Left(sourceString, numChars, false);
		}
		public static string Left(this string sourceString, int numChars, bool trimEnd)
		{
			// Input shorter than numChars comes back whole and untrimmed.
			if (string.IsNullOrEmpty(sourceString) || sourceString.Length < numChars)
				return sourceString;

			string subString = sourceString.Substring(0, numChars);

			if (trimEnd)
				subString = subString.TrimEnd();

			return subString;
		}

		public static string Right(this string sourceString, int numChars)
		{
			return Right(sourceString, numChars, false);
		}
		public static string Right(this string sourceString, int numChars, bool trimStart)
		{
			// Zero chars gives empty even for null input, which the next check would otherwise
			// return as is.
			if (numChars == 0)
				return string.Empty;

			if (string.IsNullOrEmpty(sourceString) || sourceString.Length < numChars)
				return sourceString;

			string subString = sourceString.Substring(sourceString.Length - numChars);

			if (trimStart)
				subString = subString.TrimStart();

			return subString;
		}
		public static string RemovePrefix(this string sourceString, string value)
		{
			if (!string.IsNullOrEmpty(value) && sourceString.StartsWith(value))
			{
				return sourceString.Substring(value.Length);
			}
			return sourceString;
		}
		public static string RemoveSuffix(this string sourceString, string value)
		{
			if (!string.IsNullOrEmpty(value) && sourceString.EndsWith(value))
			{
				int newLength = sourceString.Length - value.Length;
				return sourceString.Substring(0, newLength);
			}
			return sourceString;
		}
		#endregion

		#region String stripping, manipulation

		private static char[] _lineWrapChars = new char[] { ' ', ',','.','?','!',':',';','-', '\n', '\r', '\t' };

		public static void WrapString(this string sourceString, int lineLength, ref List<string> lines)
		{
			WrapString(sourceString, lineLength, _lineWrapChars, ref lines);
		}

		public static void WrapString(this string sourceString, int lineLength, char[] lineWrapChars, ref List<string> lines)
		{
			string source = sourceString;
			int sourceLength = source.Length;
			while (sourceLength > 0)
			{
				string subStr = source;
				if (sourceLength > lineLength)
				{
					// look for new line char
					int firstNewLineIndex = subStr.IndexOf(Environment.NewLine, 0, lineLength);
					// The newline is sought only within the first lineLength chars; a break at
					// index 0 is not used.
					if (firstNewLineIndex > 0)
					{
						subStr = subStr.Substring(0, firstNewLineIndex).Trim();
						// Skipping one char past the index of Environment.NewLine leaves the '\n';
						// Trim then removes it along with other whitespace.
						source = source.Substring(firstNewLineIndex + 1).Trim();
					}
					else
					{
						// The break char is kept on the current line, so "abc, def" wrapped at 5
						// gives "abc," and "def".
						int lastLineWrapChar = subStr.LastIndexOfAny(lineWrapChars, lineLength - 1);
						int endOfLine = (lastLineWrapChar >= 0) ? lastLineWrapChar + 1 : -1;
						int remOfLine = endOfLine;
						if (endOfLine > 0 && subStr[endOfLine] == '\n' && subStr[endOfLine] == '\r')
						{
							endOfLine--;

							if (endOfLine > 0 && subStr[endOfLine] == '\n' && subStr[endOfLine] == '\r')
								endOfLine--;
						}
						
						// this should not happen, but in case it does
						if (endOfLine <= 0)
						{
							endOfLine = lineLength;
							remOfLine = lineLength;
						}
						
						subStr = subStr.Substring(0, endOfLine).Trim();
						source = source.Substring(remOfLine).Trim();
					}
				}
				else
				{
					source = string.Empty;
				}
				lines.Add(subStr);
				sourceLength = source.Length;
			}
		}

		public static string WrapString(this string sourceString, int lineLength)
		{
			return WrapString(sourceString, lineLength, _lineWrapChars);
		}

		public static string WrapString(this string sourceString, int lineLength, params char[] lineWrapChars)
		{
			if (string.IsNullOrEmpty(sourceString)) return string.Empty;
			int sourceLength = sourceString.Length;

			if (sourceLength <= lineLength)
				return sourceString;

			List<string> lines = new List<string>();
			WrapString(sourceString, lineLength, lineWrapChars, ref lines);

			StringBuilder sb = new StringBuilder(sourceLength);
			int lineCount = 0;
			foreach (string line in lines)
			{
				if (lineCount++ > 0)
					sb.AppendLine();

				sb.Append(line);
			}

			return sb.ToString();
		}

		public static readonly string DefaultHtmlFont = "font-family:calibri,segoe ui,arial;font-size:10pt";


		// META: StripTags
		public static string StripTags(this string sourceString)
		{
			if (string.IsNullOrEmpty(sourceString)) return string.Empty;
			try
			{
				// remove these at the beginning
				bool foundTag = true;
				// Only leading tags are stripped, and they are checked in a fixed order on each
				// pass; a loop that removes nothing stops.
				while (sourceString[0] == '<' & foundTag)
				{
					foundTag = false;

					#region Hardcoded very specific tags
					if (sourceString.StartsWith("<u>"))
					{
						foundTag = true;
						sourceString = sourceString.Substring(3);
					}
					if (sourceString.StartsWith("<b>"))
					{
						foundTag = true;
						sourceString = sourceString.Substring(3);
					}

					if (sourceString.StartsWith("<red>"))
					{
						foundTag = true;
						sourceString = sourceString.Substring(5);
					}
					if (sourceString.StartsWith("<blue>"))
					{
						foundTag = true;
						sourceString = sourceString.Substring(6);
					}
					if (sourceString.StartsWith("<green>"))
					{
						foundTag = true;
						sourceString = sourceString.Substring(7);
					}
					if (sourceString.StartsWith("<yellow>"))
					{
						foundTag = true;
						sourceString = sourceString.Substring(8);
					}
					if (sourceString.StartsWith("<orange>"))
					{
						foundTag = true;
						sourceString = sourceString.Substring(8);
					}

					if (sourceString.StartsWith("<span "))
					{
						foundTag = true;
						// If a "<span " has no '>', the text is left as is and stripping stops.
						int spanEnd = sourceString.IndexOf('>');
						if (spanEnd < 0)
							break;
						sourceString = sourceString.Substring(spanEnd + 1);
					}
					#endregion
				}
			}
			catch (Exception ex)
			{
				ExceptionHandler.HandleQuietlyInRelease(ex);
			}

			return sourceString;
		}

		public static string Truncate(this string sourceString, int maxLines, int maxChars, char newLineChar)
		{
			if (string.IsNullOrEmpty(sourceString)) return string.Empty;
			string returnString = sourceString;
			try
			{
				// determine how many chars will be processed considering the maxChars
				maxChars = Math.Min(sourceString.Length, maxChars);

				int lastMatchedIndex = -1;
				int matchedLines = 0;
				int lastIndex = 0;
				int searchChars = maxChars;

				// The search covers only the first maxChars chars; once maxLines separators have
				// been found, the text is cut before the last one found.
				while (matchedLines < maxLines && (lastIndex = sourceString.IndexOf(newLineChar, lastIndex, searchChars)) != -1)
				{
					matchedLines++;
					lastMatchedIndex = lastIndex;

					lastIndex++;
					searchChars = maxChars - lastIndex;

					// fixes an edge case where the last char is a newline
					if (searchChars == 0) break;

					if (searchChars < 0)
						searchChars = 1;
				}

				// The text is cut before the last separator found within range; with none, it is
				// cut at maxChars. For example "a|b|c" with maxLines 1 gives "a".
				if (lastMatchedIndex == -1 || lastIndex == -1)
				{
					if (sourceString.Length > maxChars)
						returnString = sourceString.Substring(0, maxChars);
				}
				else
				{
					if (lastMatchedIndex > sourceString.Length)
						lastMatchedIndex = sourceString.Length;

					returnString = sourceString.Substring(0, lastMatchedIndex);
				}
			}
			catch (Exception ex)
			{
				ExceptionHandler.HandleQuietlyInRelease(ex);

				if (sourceString.Length > maxChars)
					returnString = sourceString.Substring(0, maxChars);
			}

			return returnString;
		}

		public static string CompactWhitespace(this string sourceString)
		{
			if (string.IsNullOrEmpty(sourceString)) return string.Empty;

			StringBuilder builder = new StringBuilder(sourceString);

			// remove leading whitespace
			int start = 0;
			for (; start < builder.Length; start++)
			{
				if (!char.IsWhiteSpace(builder[start]))
					break;
			}

			// A string made only of whitespace becomes a single space rather than empty.
			if (start == builder.Length)
				return " ";

			// remove trailing whitespace
			int end = builder.Length - 1;
			for (; end >= 0; end--)
			{
				if (!char.IsWhiteSpace(builder[end]))
					break;
			}

			// remove duplicate internal whitespace
			int position = 0;
			bool foundWhitespace = false;
			for (int cntr = start; cntr <= end; cntr++)
			{
				if (char.IsWhiteSpace(builder[cntr]))
				{
					if (!foundWhitespace)
					{
						foundWhitespace = true;
						// Each whitespace run is written as one space, in place; position never
						// passes cntr, so no unread char is overwritten.
						builder[position] = ' ';
						position++;
					}
				}
				else
				{
					foundWhitespace = false;
					builder[position] = builder[cntr];
					position++;
				}
			}

			builder.Length = position;
			return builder.ToString();
		}


		//META:LongestCommonPrefix
		public static string LongestCommonPrefix(this IEnumerable<string> strings)
		{
			if (strings == null) return string.Empty;
			// Count() and the foreach below enumerate the source more than once, so a lazy
			// sequence is evaluated several times.
			if (strings.Count() == 0) return string.Empty;

			string first = strings.First();
			if (strings.Count() == 1) return first;

			IEnumerable<string> rest = strings.Skip(1);
			for (int i = 0; i < first.Length; i++)
			{
				foreach (string str in rest)
				{
					if (i < str.Length && str[i] == first[i]) continue;
					return first.Substring(0, i);
				}
			}

			return first;
		}

		//META:LongestCommonSuffix
		public static string LongestCommonSuffix(this IEnumerable<string> strings)
		{
			if (strings == null) return string.Empty;
			// Null and empty strings are dropped before comparing, unlike LongestCommonPrefix,
			// where an empty entry gives an empty result.
			strings = strings.Where(s => !string.IsNullOrEmpty(s)).ToArray();
			if (strings.Count() == 0) return string.Empty;

			string first = strings.First();
			if (strings.Count() == 1) return first;

			IEnumerable<string> rest = strings.Skip(1);
			for (int i = 0; i < first.Length; i++)
			{
				int index = first.Length - 1 - i;
				foreach (string str in rest)
				{
					if (i < str.Length && str[str.Length - 1 - i] == first[index]) continue;
					return first.Substring(index + 1);
				}
			}

			return first;
		}

		/// <summary>
		///  Capitalizes the first letter of the string sourceString
		/// </summary>
		public static string Capitalize(string sourceString)
		{
			// Throws on null or empty input.
			return Char.ToUpper(sourceString[0]) + sourceString.Substring(1);
		}

		// META: CamelCaseToSentence
		/// <summary>
		/// Converts a CamelCase name into space-delimited sentence
		/// </summary>
		public static string CamelCaseToSentence(this string sourceString)
		{
			// A space is put after a lower-case letter followed by a capital, and after a capital
			// that starts an acronym's last letter before a word. For example "HTMLParser" becomes
			// "Html parser".
			return Capitalize(Regex.Replace(sourceString, "([a-z](?=[A-Z])|[A-Z](?=[A-Z][a-z]))", "$1 ").ToLower());
		}

		// META: CamelCaseToTitle
		/// <summary>
		/// Converts a CamelCase name into space-delimited sentence
		/// </summary>
		public static string CamelCaseToTitle(string sourceString)
		{
			return Regex.Replace(sourceString, "([a-z](?=[A-Z])|[A-Z](?=[A-Z][a-z]))", "$1 ");
		}

		// META:GetParticiple
		public static string GetParticiple(string infinitiveWithoutTo)
		{
			if (string.IsNullOrWhiteSpace(infinitiveWithoutTo)) return infinitiveWithoutTo;

			int sLength = infinitiveWithoutTo.Length;

			// Only a trailing 'e' is dropped, so "make" gives "making" and "run" gives "runing".
			if (infinitiveWithoutTo[sLength - 1] == 'e')
				return infinitiveWithoutTo.Substring(0, sLength - 1) + "ing";

			return infinitiveWithoutTo + "ing";
		}

		public static bool Like(this string sourceString, string pattern)
		{
			// determines whether the character string matches
			// a pattern that includes wildcard characters.
			// Wildcard characters include '%' (matching any string of characters),
			// '_' (any one character), and characters in special brackets '[]':
			//				'[abc]' - any one character within the brackets (in this case, a, b, or c)
			//				'[a-z]' - any one character within the range inside the brackets (in this case, a through z)
			//				'[^abc]' - any one character NOT in the brackets (anything but a, b, or c in this case)
			// Note that brackets can be combined with the range indicator - e.g.'[a-cx-z]'

			bool strOK = true;
			bool wildcardFound = false;
			bool questionMarkFound = false;
			bool caratFound = false;
			bool bracketFound = false;
			bool bracketOver = false;
			int rewindIndex = -1;
			int strIndex = 0;
			List<char> range = new List<char>();
			char nextPatternChar = '\0';

			for (int iter = 0; iter < sourceString.Length; iter++)
			{
				char nextChar = sourceString[iter];
				// Despite the name, bracketOver means the pattern is exhausted; leftover source
				// characters then cannot match a pattern literal.
				bracketOver = strIndex >= pattern.Length;

				if (!bracketOver)
				{
					nextPatternChar = pattern[strIndex];

					// A run of consecutive '%' collapses to one, and rewindIndex remembers where
					// to restart when a later literal fails. For example "a%%b" waits for 'b'
					// after 'a'.
					if (!wildcardFound && nextPatternChar == '%')
					{
						rewindIndex = strIndex;
						wildcardFound = true;

						while (strIndex < pattern.Length && pattern[strIndex] == '%')
							strIndex++;
						
						if (strIndex >= pattern.Length)
							nextPatternChar = '\0';
						else
							nextPatternChar = pattern[strIndex];
					}
					else if (nextPatternChar == '_') // any single char
					{
						questionMarkFound = true;
						strIndex++;
					}
					else if (nextPatternChar == '[') // char group
					{
						// A '[' at the end of the pattern, or an unclosed group, can run past the
						// end and throw IndexOutOfRangeException.
						if (pattern[++strIndex] == '^')
						{
							caratFound = true;
							strIndex++;
						}
						else
						{
							bracketFound = true;
						}
						
						range.Clear();

						// A single range such as "[a-z]" must fill the whole group, since the ']'
						// is checked three characters on; other forms are read as a list of
						// characters.
						if (pattern[strIndex + 1] == '-' && pattern[strIndex + 3] == ']')
						{
							char rangeFirst = Char.ToUpper(pattern[strIndex]);
							strIndex += 2;
							char rangeLast = Char.ToUpper(pattern[strIndex]);

							if (rangeFirst <= rangeLast)
							{
								for (char c = rangeFirst; c <= rangeLast; c++)
									range.Add(c);
							}
							strIndex++;
						}

						while (strIndex < pattern.Length && pattern[strIndex] != ']')
						{
							range.Add(Char.ToUpper(pattern[strIndex]));
							strIndex++;
						}

						strIndex++; // increment past the end of the char group
					}
				}

				if (wildcardFound) // ignore any char until we find the end of the wildcarded string
				{
					// Inside a '%' run, input is skipped until it equals the next pattern literal;
					// matching is case-insensitive via ToUpper.
					if (Char.ToUpper(nextChar) == Char.ToUpper(nextPatternChar)) // found the end of the string
					{
						wildcardFound = false;
						strIndex++;
					}
					else
					{
						continue;
					}
				}
				else if (questionMarkFound) // ignore next char as we already know there are more
				{
					questionMarkFound = false;
				}
				else if (bracketFound || caratFound) // look for the next char in the group
				{
					bool found = range.Contains(Char.ToUpper(nextChar));

					if ((caratFound && found) || (bracketFound && !found))
					{
						if (rewindIndex >= 0)
						{
							// rewind to most recent wildcard, strIndex already incremented
							strIndex = rewindIndex;
							iter--;
						}
						else
						{
							// does not match
							strOK = false;
							break;
						}
					}
					// next pattern char already determined
					caratFound = bracketFound = false;
				}
				else if (!bracketOver && Char.ToUpper(nextChar) == Char.ToUpper(nextPatternChar))
				{
					strIndex++;
				}
				else
				{
					if (rewindIndex >= 0)
					{
						// rewind to most recent wildcard, strIndex already incremented
						strIndex = rewindIndex;
						iter--;
					}
					else
					{
						// does not match
						strOK = false;
						break;
					}
				}
			}

			bracketOver = strIndex >= pattern.Length;

			// Pattern left over after the input ends still matches if only '%' remain. For example
			// "ab" is like "ab%%".
			if (strOK && !bracketOver)
			{
				// any trailing '%' are acceptable
				bool trailingPercent = true;
				for (int iter = strIndex; iter < pattern.Length; iter++)
				{
					if (pattern[iter] != '%')
					{
						trailingPercent = false;
						break;
					}
				}

				if (trailingPercent)
					bracketOver = true;
			}

			return strOK && bracketOver;
		}
		#endregion

		#region String Comparison

		/// <summary>
		/// source and subString <br/>
		/// ("source", "subString") == false <br/>
		/// ("source", "Source") == true
		/// </summary>
		public static bool EqualsCaseInsensitive(this string source, string subString)
		{
			// Null and empty count as equal to each other, but never to any non-empty string.
			if (string.IsNullOrEmpty(source))
				return string.IsNullOrEmpty(subString);
			else
				return string.Compare(source, subString, StringComparison.InvariantCultureIgnoreCase) == 0;
		}
		/// <summary>
		/// source StartsWith subString <br/>
		/// ("source", "ou") = false <br/>
		/// ("source", "Sou") = true
		/// </summary>
		public static bool StartsWithCaseInsensitive(this string source, string subString)
		{
			if (string.IsNullOrEmpty(source))
				return string.IsNullOrEmpty(subString);
			else
				return source.StartsWith(subString, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// source.IndexOf(subString) >= 0 <br/>
		/// ("source", "x") = false <br/>
		/// ("source", "OU") = true
		/// </summary>
		public static bool ContainsCaseInsensitive(this string source, string subString)
		{
			if (string.IsNullOrEmpty(source))
				return string.IsNullOrEmpty(subString);
			else
				return source.IndexOf(subString, StringComparison.InvariantCultureIgnoreCase) >= 0;
		}

		/// <summary>
		/// source.EndsWith(subString) <br/>
		/// ("source", "rc") = false <br/>
		/// ("source", "ce") = true
		/// </summary>
		public static bool EndsWithCaseInsensitive(this string source, string subString)
		{
			if (string.IsNullOrEmpty(source))
				return string.IsNullOrEmpty(subString);
			else
				return source.EndsWith(subString, StringComparison.InvariantCultureIgnoreCase);
		}
		#endregion
		#region HTML String Clipboard

		public static string GetHtmlDataString(string html)
		{
			string clipboardHeader = "Version:0.9\r\nStartHTML:<<<<<<<<1\r\nEndHTML:<<<<<<<<2\r\nStartFragment:<<<<<<<<3\r\nEndFragment:<<<<<<<<4\r\nStartSelection:<<<<<<<<3\r\nEndSelection:<<<<<<<<4";
			string beginFragment = "<!--StartFragment-->";
			string endFragmentTag = "<!--EndFragment-->";

			StringBuilder sb = new StringBuilder();
			sb.AppendLine(clipboardHeader);
			sb.AppendLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">");

			#region comments
			/*
			.USE NUMERIC VALUES FOR START/END .. not 'fixed' strings

			Always count from the beginning of the Data header.
			-------------------------------------- Version:0.9
			----------------------------- StartHTML:<<<<<<<<1
			--------------------------- EndHTML:<<<<<<<<2
			----------------------- StartFragment:<<<<<<<<3
			--------------------- EndFragment:<<<<<<<<4
			------------------StartSelection:<<<<<<<<3
			----------------EndSelection:<<<<<<<<4

			<<<<<<<<1
			Version:0.9
			StartHTML:<<<<<<<<1
			EndHTML:<<<<<<<<2
			StartFragment:<<<<<<<<3
			StartSelection:<<<<<<<<3
			EndFragment:<<<<<<<<4
			EndSelection:<<<<<<<<4
			<<<<<<<<2
			<<<<<<<<3
			<<<<<<<<4
			*/
			#endregion

			// record the byte count to the start of the fragment
			int startFragment;
			int endFragment;
			int iStartBody = html.IndexOf(beginFragment, StringComparison.OrdinalIgnoreCase);
			int iEndFragment = html.LastIndexOf(endFragmentTag, StringComparison.OrdinalIgnoreCase);
			int iHtml = html.IndexOf("<html", StringComparison.OrdinalIgnoreCase);
			int iStartHTML = (iHtml > -1) ? html.IndexOf('>', iHtml) + 1 : -1;
			int iEndHTML = html.LastIndexOf("</HTML", StringComparison.OrdinalIgnoreCase);

			// if there are no fragment markers then mark the body as the fragment
			if (iStartBody < 0 && iEndFragment < 0)
			{
				int iBody = html.IndexOf("<body", StringComparison.OrdinalIgnoreCase);
				int iStartFragment = (iBody > -1) ? html.IndexOf('>', iBody) + 1 : -1;

				// if there is no html or body element
				if (iStartHTML < 0 && iStartFragment < 0)
				{
					sb.Append("<html><body>");
					sb.Append(beginFragment);
					// The fragment offsets are taken around the appended html, so the markers
					// themselves fall outside the fragment.
					startFragment = GetByteCount(sb);
					sb.Append(html);
					endFragment = GetByteCount(sb);
					sb.Append(endFragmentTag);
					sb.Append("</body></html>");
				}
				else
				{
					int iEndBody = html.LastIndexOf("</body", StringComparison.OrdinalIgnoreCase);

					if (iStartHTML < 0)
						sb.Append("<html>");
					else
						sb.Append(html.Substring(0, iStartHTML));

					if (iStartFragment > -1)
						sb.Append(html.Substring((iStartHTML > -1 ? iStartHTML : 0), iStartFragment - (iStartHTML > -1 ? iStartHTML : 0)));

					sb.Append(beginFragment);
					startFragment = GetByteCount(sb);
					// The fragment runs from just after the body tag, or else the html tag, or
					// else the start; it ends before the closing body tag, or else the closing
					// html tag, or else the end.
					int end = ((iStartFragment > -1) ? iStartFragment : ((iStartHTML > -1) ? iStartHTML : 0));
					int len = ((iEndBody > -1) ? iEndBody : ((iEndHTML > -1) ? iEndHTML : html.Length)) - end;
					sb.Append(html.Substring(end, len));
					endFragment = GetByteCount(sb);
					sb.Append(endFragmentTag);
					int wend = ((iEndBody > -1) ? iEndBody : ((iEndHTML > -1) ? iEndHTML : html.Length));
					if (wend < html.Length)
						sb.Append(html.Substring(wend, html.Length - wend));

					if (iEndHTML < 0)
						sb.Append("</html>");
				}
			}
			// if fragment markers exist then record their byte locations
			else
			{
				if (iStartHTML < 0)
				{
					sb.Append("<html>");
				}
				// build header
				int count = GetByteCount(sb);
				sb.Append(html);

				// Offsets in the clipboard header are UTF-8 byte counts, not char indexes; the
				// marker's char index in html is shifted by the prefix length to find it inside
				// sb.
				int start = count + GetByteCount(sb, count, count + iStartBody);
				// beginFragment is ASCII, so its char length equals its byte length and the
				// fragment starts right after the marker.
				startFragment = start + beginFragment.Length;
				endFragment = count + GetByteCount(sb, count, count + iEndFragment);

				if (iEndHTML < 0)
					sb.Append("</html>");
			}

			// replace places holders : required
			sb.Replace("<<<<<<<<1", clipboardHeader.Length.ToString("D9"),
				0, clipboardHeader.Length);

			// EndHTML must be the total byte count, so this runs after the whole body has been
			// appended.
			sb.Replace("<<<<<<<<2", GetByteCount(sb).ToString("D9"),
				0, clipboardHeader.Length);

			sb.Replace("<<<<<<<<3", startFragment.ToString("D9"),
				0, clipboardHeader.Length);

			sb.Replace("<<<<<<<<4", endFragment.ToString("D9"),
				0, clipboardHeader.Length);
			string output = sb.ToString();

			// This is only reached on a runtime major version below 4, and only when the html has
			// characters outside ASCII.
			if (Environment.Version.Major < 4 && html.Length != Encoding.UTF8.GetByteCount(html))
				output = Encoding.Default.GetString(Encoding.UTF8.GetBytes(output));

			return output;
		}

		/// <summary>
		/// Returns the length of the string in utf-8 bytes
		/// </summary>
		/// <returns></returns>
		private static int GetByteCount(StringBuilder sb, int start = 0, int end = -1)
		{
			int count = 0;

			end = ((end > -1) ? end : sb.Length);

			for (int i = start; i < end; i++)
			{
				if (char.IsHighSurrogate(sb[i]) && i + 1 < end && char.IsLowSurrogate(sb[i + 1]))
				{
					count += 4;
					i++;
					continue;
				}
				// A shared one-char buffer avoids allocating for each character, but it makes this
				// method non-reentrant across threads.
				_byteCount[0] = sb[i];
				count += Encoding.UTF8.GetByteCount(_byteCount);
			}

			return count;
		}

		private static readonly char[] _byteCount = new char[1];

		#endregion

		#region StringBuilder

		public static void AppendFormatLine(this StringBuilder stringBuilder, string format, object arg0)
		{
			stringBuilder.AppendFormat(format, arg0);
			stringBuilder.AppendLine();
		}

		public static void AppendFormatLine(this StringBuilder stringBuilder, string format, object arg0, object arg1)
		{
			stringBuilder.AppendFormat(format, arg0, arg1);
			stringBuilder.AppendLine();
		}

		public static void AppendFormatLine(this StringBuilder stringBuilder, string format, object arg0, object arg1, object arg2)
		{
			stringBuilder.AppendFormat(format, arg0, arg1, arg2);
			stringBuilder.AppendLine();
		}

		public static void AppendFormatLine(this StringBuilder stringBuilder, string format, params object[] args)
		{
			stringBuilder.AppendFormat(format, args);
			stringBuilder.AppendLine();
		}

		#endregion

		#region Wildcard

		public static bool IsWildcardMatch(this string input, string pattern)
		{
			return IsMatch(input, pattern, false, '?', '*');
		}

		public static bool IsWildcardMatch(this string input, string pattern, bool ignoreCase)
		{
			return IsMatch(input, pattern, ignoreCase, '?', '*');
		}

		private static bool CharsEqual(char char1, char char2, bool ignoreCase)
		{
			if (ignoreCase)
			{
				return Char.ToUpperInvariant(char1) == Char.ToUpperInvariant(char2);
			}
			return (char1 == char2);
		}

		private static bool IsMatch(string input, string pattern, bool ignoreCase, char singleWildcard, char multipleWildcard)
		{
			// One stack slot per (input offset, pattern offset) pair; the added table below pushes
			// each pair at most once, so the stack can never overflow.
			int[] inputOffsets = new int[(input.Length + 1) * (pattern.Length + 1)];
			int[] patternOffsets = new int[inputOffsets.Length];
			int stackTop = -1;
			bool[,] added = new bool[input.Length + 1, pattern.Length + 1];

			// initialize search at beginning of input and pattern
			int i = 0, j = 0;

			// scan to the end of the pattern until we find multiple-char wildcard
			for (; (i < input.Length) && (j < pattern.Length) &&
				   (pattern[j] != multipleWildcard) && (CharsEqual(input[i], pattern[j], ignoreCase) || (pattern[j] == singleWildcard)); i++, j++)
			{ }

			// is there a match at the beginning and no multiple-wildcard or end of pattern?
			if ((j == pattern.Length) || (pattern[j] == multipleWildcard))
			{
				// record the offsets in both the input and pattern for this match so we can return if needed
				added[i, j] = true;
				inputOffsets[++stackTop] = i;
				patternOffsets[stackTop] = j;
			}

			bool matched = false;

			// Try all possible offsets on the stack until we find a match or empty the stack
			while (stackTop >= 0 && !matched)
			{
				// pull off the offsets and start there
				i = inputOffsets[stackTop];
				j = patternOffsets[stackTop--];

				// input matches wildcard in pattern (and multiple wildcard)?
				if (i == input.Length && (j == pattern.Length || (j == pattern.Length - 1 && pattern[j] == multipleWildcard)))
				{
					matched = true;
					break;
				}

				// scan the input for each possible end point of the multiple wildcard
				for (int k = i; k < input.Length; k++)
				{
					// count up matching input chars until next possible multiple-char wildcard
					int start = k;
					int p = j + 1;
					// A multiple wildcard at the end of the pattern absorbs the rest of the input,
					// so the scan jumps straight to the end.
					if (p == pattern.Length)
						start = input.Length;

					for (; (start < input.Length) && (p < pattern.Length) && (pattern[p] != multipleWildcard) &&
							(CharsEqual(input[start], pattern[p], ignoreCase) || (pattern[p] == singleWildcard)); start++, p++) 
							{ }

					// push the offsets when we find a multiple wildcard or the input and pattern match and we're at the end
					if ((p == pattern.Length && start == input.Length) || (p < pattern.Length && pattern[p] == multipleWildcard))
					{
						if (!added[start, p])
						{
							added[start, p] = true;
							inputOffsets[++stackTop] = start;
							patternOffsets[stackTop] = p;
						}
					}
				}
			}

			// return whether we found a match
			return matched;
		}

		#endregion

		#region Character/Sentence analysis

		// The classic approach taken by developers is to measure the string 
		// with MeasureString. This works well, but it is important to realize 
		// that this works best when one has the opportunity to draw the string. 
		// It turns out the purpose of the QUALITY SETTINGS in graphics (via Graphics.TextRenderingHint)
		// is to change the shape of the text to reduce the character's visual movement. 
		// Instead of the glyphs being at some sub-pixel position, they're shimmed to hit 
		// the pixel grid as per ClearType or Standard or ... . And do so in a consistent way. 
		// So measuring might not be a real answer.
		// Instead the text extent is taken directly from the device context.
		[DllImport("gdi32.dll")]
		static extern int GetTextExtentPoint32(IntPtr hdc, string str, int len, ref SIZE size);

		[DllImport("user32.dll")]
		static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("user32.dll")]
		static extern int ReleaseDC(IntPtr hWnd, IntPtr hdc);


		[StructLayout(LayoutKind.Sequential)]
		private struct SIZE
		{
			public int cx;
			public int cy;
		}


		public static int GetTextHeight(string s, IntPtr hWnd)
		{
			// The DC is measured with whatever font it currently has selected, and it must be
			// released to avoid leaking it.
			IntPtr hdc = GetDC(hWnd);
			SIZE sz = new SIZE();
			sz.cx = 0;
			sz.cy = 0;
			GetTextExtentPoint32(hdc, s, s.Length, ref sz);
			ReleaseDC(hWnd, hdc);
			return sz.cy;
		}

		public static int GetTextWidth(string s, IntPtr hWnd)
		{
			IntPtr hdc = GetDC(hWnd);
			SIZE sz = new SIZE();
			sz.cx = 0;
			sz.cy = 0;
			GetTextExtentPoint32(hdc, s, s.Length, ref sz);
			ReleaseDC(hWnd, hdc);
			return sz.cx;
		}

		#endregion

	}
}
