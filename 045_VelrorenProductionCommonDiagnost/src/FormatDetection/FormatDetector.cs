/*
 * Identifies the format of a byte stream by offering a growing prefix, one byte at a time, to a
 * list of detectors until one claims it. DetectFormat opens a status region and calls the engine's
 * TryFormatMatch. That method keeps only the detectors that answer NeedMorePrefixBytes and stops
 * at the first MatchedFormat, returning its content type and a stream ready for reading that
 * format. The nested JSON, XML and HTTP detectors compare the prefix against fixed byte tables
 * through MatchAnyPrefix. On an exact hit the HTTP one parses headers and may wrap the stream for
 * decompression, while the XML one reads the root element to choose a content type. The predefined
 * detectors live in one static list, so every engine built with them shares the same instances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;

namespace Velroren.Production.Common.Diagnostics.FormatDetection
{
	/// <summary>
	///  Based on http://en.wikipedia.org/wiki/List_of_file_signaturesxxx.
	/// </summary>
	public class FormatDetector
      : IFormatDetector
	{
		/// <summary>
		/// Detectors are tried in list order, predefined ones (JSON, XML, HTTP) first and then any
		/// additional ones, so within one prefix length an earlier detector wins.
		/// </summary>
		public FormatDetector(
			bool includePredefinedDetectors = true,
			IEnumerable<IFormatDetector>
				additionalDetectors = null
			)
		{
			this.Detectors = new List<IFormatDetector>();
			if (includePredefinedDetectors)
			{
				this.Detectors.AddRange(this.PredefinedDetectors);
			}
			if (additionalDetectors != null)
			{
				this.Detectors.AddRange(additionalDetectors);
			}
		}

		public bool DetectFormat(
			Stream inputStream,
			IStatus status,
			out string contentType,
			out Stream formatStream
			)
		{
			using (IStatus detectionStatus =
					status.EnterNestedRegion(
					"Detecting stream/file format",
					"{0}"
					)
				)
			{
				// The call goes through the explicit interface member; a null prefix means the
				// engine reads every byte itself, and the null rewinder and nested engine are not
				// used by the engine's own implementation.
				FormatDetectorResponses response =
					((IFormatDetector)this).TryFormatMatch(
						null,
						inputStream,
						null,
						null,
						detectionStatus,
						out contentType,
						out formatStream
						);

				// True only when the MatchedFormat flag is set; contentType and formatStream are
				// then what the matching detector produced, otherwise both are null.
				return
					(response & FormatDetectorResponses.MatchedFormat) ==
					FormatDetectorResponses.MatchedFormat;
			}
		}

		#region IFormatDetector Members

		string IFormatDetector.Name
		{
			get
			{
				return "Format Detection Engine";
			}
		}

		/// <summary>
		/// Grows a prefix from the stream one byte per round and offers it to every still-active
		/// detector. A detector stays active only if it answers NeedMorePrefixBytes, and the first
		/// MatchedFormat answer is returned unchanged. When no detector remains, or an exception is
		/// caught, the result is None with both outputs null. Example: for input starting with '{',
		/// round one reads one byte, JsonDetector sees an exact match and the call returns at once.
		/// </summary>
		FormatDetectorResponses IFormatDetector.TryFormatMatch(
			byte[] prefixBytesIn,
			Stream inputStream,
			Func<Stream> inputRewinder,
			IFormatDetector engineForNestedFormats,
			IStatus status,
			out string contentType,
			out Stream formatStream
			)
		{
			if (inputStream == null)
			{
				throw new ArgumentNullException("inputStream");
			}
			if (status == null)
			{
				throw new ArgumentNullException("status");
			}

			try
			{
				long originalStreamPosition = 0;

				// The rewinder moves the stream back to where it stood when detection began, so a
				// detector can hand out a stream that starts at the data's first byte rather than
				// after the prefix.
				Func<Stream> rewindStreamToStart =
					delegate()
					{
						inputStream.Position = originalStreamPosition;
						return inputStream;
					};

				// Only seekable streams get a rewinder; for others the detectors receive null and
				// originalStreamPosition stays 0.
				Func<Stream> tryRewindStreamToStart = null;
				if (inputStream.CanSeek)
				{
					originalStreamPosition = inputStream.Position;
					tryRewindStreamToStart = rewindStreamToStart;
				}

				// A caller-supplied prefix is copied and extended, so bytes consumed before this
				// call still take part in matching.
				List<byte> prefixBytes = new List<byte>();
				if (prefixBytesIn != null)
				{
					prefixBytes.AddRange(prefixBytesIn);
				}

				// Two lists alternate each round: survivors are collected in newActiveDetectors
				// and become the next round's candidates.
				List<IFormatDetector> remainingActiveDetectors =
					new List<IFormatDetector>(this.Detectors);
				List<IFormatDetector> newActiveDetectors =
					new List<IFormatDetector>();
				while (remainingActiveDetectors.Count > 0)
				{
					// Exactly one byte is read per round; at end of stream ReadByte returns -1,
					// which the unchecked cast turns into 0xFF and appends like data.
					prefixBytes.Add((byte)inputStream.ReadByte());

					// ToArray gives a snapshot, so later appends do not change an array a detector
					// already received.
					byte[] prefix = prefixBytes.ToArray();
					string statusDescription =
						string.Format(
							"Detecting formats using a {0} byte prefix",
							prefix.Length
							);
					// Each round opens its own nested status region named by the prefix length,
					// e.g. "Detecting formats using a 3 byte prefix" on the third round.
					using (IStatus prefixStatus =
							status.EnterNestedRegion(
							statusDescription,
							"FormatDetector.TryFormatMatch"
							)
						)
					{
						foreach (
							IFormatDetector candidate
							in remainingActiveDetectors
							)
						{
							FormatDetectorResponses response =
								candidate.TryFormatMatch(
									prefix,
									inputStream,
									tryRewindStreamToStart,
									this,
									prefixStatus,
									out contentType,
									out formatStream
									);
							// The first MatchedFormat wins; the rest of this round's candidates
							// are not asked, and the out values come from this candidate.
							if ((response & FormatDetectorResponses.MatchedFormat)
								== FormatDetectorResponses.MatchedFormat)
							{
								return response;
							}

							// Flags are tested independently: a response may ask for more bytes
							// and also report the position unchanged, as the built-in detectors do
							// for partial matches.
							if ((response & FormatDetectorResponses.NeedMorePrefixBytes)
								== FormatDetectorResponses.NeedMorePrefixBytes
								)
							{
								newActiveDetectors.Add(candidate);
							}

							// A detector that omits StreamPostionIsUnchanged may have read past
							// the prefix, so the stream is set back to the position recorded at
							// entry; setting Position needs a seekable stream, and on others the
							// resulting exception lands in the catch below.
							if (
								(response & FormatDetectorResponses.StreamPostionIsUnchanged)
								== FormatDetectorResponses.None
								)
							{
								inputStream.Position = originalStreamPosition;
							}
						}
					}

					// Both lists are reused across rounds, so newActiveDetectors must be emptied
					// before the next round collects survivors.
					remainingActiveDetectors.Clear();
					remainingActiveDetectors.AddRange(newActiveDetectors);
					newActiveDetectors.Clear();
				}
			}
			catch (Exception exception)
			{
				// Exceptions from inside the loop, including those thrown by detectors, are
				// reported on the status and turned into a None result instead of propagating.
				status.SignalException(exception);
				status.SignalError(
					"Unexpected exception during format detection."
					);
			}

			// Reached when every detector has dropped out or after an exception; the outputs are
			// cleared because a candidate may have assigned them before answering without a match.
			contentType = null;
			formatStream = null;
			return FormatDetectorResponses.None;
		}

		/// <summary>
		/// Builds the shared predefined list the first time it is needed and leaves it alone
		/// afterwards, so one JsonDetector, XmlDetector and HttpDetector instance serves every
		/// FormatDetector.
		/// </summary>
		private static void InitializePredefinedDetectors()
		{
			if (FormatDetector._predefinedDetectors == null)
			{
				FormatDetector._predefinedDetectors =
					new List<IFormatDetector>
					{
						new JsonDetector(),
						new XmlDetector(),
						new HttpDetector(),
					};
			}
		}

		#endregion

		/// <summary>
		/// Returns the first detector in list order whose Name equals the argument by ordinal
		/// comparison; First throws InvalidOperationException when none matches. Because predefined
		/// instances are shared, AddXmlContentType on the XML detector found here affects every
		/// engine that uses predefined detectors.
		/// </summary>
		public IFormatDetector GetDetectorByName(
			string name
			)
		{
			return
				this.Detectors.First(
					d =>
						d.Name == name
					);
		}

		protected IEnumerable<IFormatDetector> PredefinedDetectors
		{
			get
			{
				InitializePredefinedDetectors();
				return _predefinedDetectors;
			}
		}

		/// <summary>
		/// The constructor fills it and the engine copies it at the start of each TryFormatMatch,
		/// so changes made by derived classes apply to later calls.
		/// </summary>
		protected List<IFormatDetector> Detectors;

		private static List<IFormatDetector> _predefinedDetectors;

		internal enum MatchPrefixResponse
		{
			NoMatch,
			PrefixMatch,
			ExactMatch,
		}

		/// <summary>
		/// Compares the bytes read so far against one signature. Input longer than the signature is
		/// NoMatch, and so is a mismatch at the first byte, while a mismatch at any later byte
		/// still gives PrefixMatch. Full agreement gives ExactMatch only when the lengths are
		/// equal. Example with "HTTP/1.": "H" gives PrefixMatch, the seven bytes give ExactMatch,
		/// eight bytes give NoMatch.
		/// </summary>
		internal static MatchPrefixResponse MatchPrefix(
			byte[] expected,
			byte[] actual
			)
		{
			if (actual.Length > expected.Length)
			{
				return MatchPrefixResponse.NoMatch;
			}

			for (int i = 0; i < actual.Length; ++i)
			{
				if (actual[i] != expected[i])
				{
					return
						(i > 0)
						? MatchPrefixResponse.PrefixMatch
						: MatchPrefixResponse.NoMatch;
				}
			}

			return
				(actual.Length == expected.Length)
				? MatchPrefixResponse.ExactMatch
				: MatchPrefixResponse.PrefixMatch
				;
		}

		/// <summary>
		/// Any ExactMatch returns at once; otherwise a single PrefixMatch is enough to keep the
		/// detector asking for bytes, and an empty table yields NoMatch.
		/// </summary>
		internal static MatchPrefixResponse MatchAnyPrefix(
			byte[][] allExpected,
			byte[] actual
			)
		{
			MatchPrefixResponse response = MatchPrefixResponse.NoMatch;
			foreach (byte[] expected in allExpected)
			{
				switch (MatchPrefix(expected, actual))
				{
					case FormatDetector.MatchPrefixResponse.ExactMatch:
						return FormatDetector.MatchPrefixResponse.ExactMatch;

					case FormatDetector.MatchPrefixResponse.PrefixMatch:
						response = FormatDetector.MatchPrefixResponse.PrefixMatch;
						break;

					default:
						continue;
				}
			}

			return response;
		}


		/// <summary>
		/// Recognizes a response by its status-line signature, then consumes the headers from the
		/// stream and returns the body, wrapped for decompression when the headers name gzip or
		/// deflate.
		/// </summary>
		public class HttpDetector : IFormatDetector
		{
			public HttpDetector()
			{
			}

			public string Name
			{
				get
				{
					return "HTTP Response";
				}
			}

			/// <summary>
			/// An empty or null prefix asks for a first byte, and partial matches ask for more
			/// while reporting the stream untouched, since only the engine has read from it. On an
			/// exact match the headers are parsed from the current position, just after the prefix,
			/// so the returned stream is not rewound. A failed parse returns None without the
			/// unchanged flag, so the engine moves the stream back.
			/// </summary>
			public FormatDetectorResponses TryFormatMatch(
				byte[] prefixBytes,
				Stream inputStream,
				Func<Stream> inputRewinder,
				IFormatDetector engineForNestedFormats,
				IStatus status,
				out string contentType,
				out Stream formatStream
				)
			{
				using (IStatus localStatus =
						status.EnterIsolatedRegion(
							this.Name,
							"FormatDetector.HttpDetector"
							)
					)
				{
					contentType = null;
					formatStream = null;

					// Did we have an initial prefix?
					//
					byte[] prefixBytesCopy = null;
					int prefixSize = 0;
					if (prefixBytes != null)
					{
						prefixBytesCopy = prefixBytes.ToArray();
						prefixSize = prefixBytesCopy.Length;
					}
					if (prefixSize == 0)
					{
						return
							FormatDetectorResponses.NeedMorePrefixBytes
							|
							FormatDetectorResponses.StreamPostionIsUnchanged;
					}

					// Check the prefix bytes for exact/partial/no matches.
					//
					MatchPrefixResponse response =
						MatchAnyPrefix(_expectedPrefixes, prefixBytes);

					// Act on that response
					//
					switch (response)
					{
						case MatchPrefixResponse.NoMatch:
							return FormatDetectorResponses.StreamPostionIsUnchanged;

						case MatchPrefixResponse.PrefixMatch:
							return
								FormatDetectorResponses.NeedMorePrefixBytes
								|
								FormatDetectorResponses.StreamPostionIsUnchanged;

						case MatchPrefixResponse.ExactMatch:
							if (
								this.ParseHttpResponse(
									inputStream,
									localStatus,
									out contentType,
									out formatStream
									)
								)
							{
								return FormatDetectorResponses.MatchedFormat;
							}
							return FormatDetectorResponses.None;

						default:
							throw new InvalidOperationException("Internal error");
					}
				}
			}

			/// <summary>
			/// Reads bytes until the blank line that ends the header block, splitting each line at
			/// colons into name and value, and keeps only Content-Type and Content-Encoding.
			/// Example: "Content-Type: text/html; charset=utf-8" gives name "Content-Type", value "
			/// text/html; charset=utf-8" and content type "text/html".
			/// </summary>
			protected bool ParseHttpResponse(
				Stream inputStream,
				IStatus status,
				out string contentType,
				out Stream formatStream
				)
			{
				contentType = null;
				formatStream = null;
				string contentEncoding = null;

				try
				{
					// Read to the end of the HTTP response headers, so that
					// we can grab the Content-Type header.
					//
					StringBuilder name = new StringBuilder();
					StringBuilder value = new StringBuilder();
					StringBuilder current = name;
					int previous = 0;
					int next = 0;
					// charsRead counts the bytes of the current line including CR and LF, and is
					// reset at each line end, so an empty line leaves it at 2.
					int charsRead = 0;
					bool firstEmptyHeaderFound = false;
					do
					{
						// Running out of stream before the blank line is an error, not a partial
						// result.
						next = inputStream.ReadByte();
						if (next < 0)
						{
							status.SignalError(
								"Unexpected end of stream while parsing "
								+ "HTTP response headers."
								);
							return false;
						}
						++charsRead;

						// A line ends only at LF directly after CR; a lone LF goes to the else
						// branch, is not a text character, and is dropped.
						if (next == '\n'
							&&
							previous == '\r')
						{
							// We've reached an empty header line, which is
							// the first one if and only if we've only
							// consumed two characters.
							//
							firstEmptyHeaderFound = (charsRead <= 2);

							// If we have a non-empty header check if it is the one we want.
							//
							if (name.Length >= 12)
							{
								// Names shorter than 12 characters, the length of "Content-Type",
								// cannot equal either wanted header. The remainder of the status
								// line is handled like a header line and matches neither name.
								string headerName = name.ToString();
								if (
									StringComparer.InvariantCultureIgnoreCase.Compare(
										headerName,
										"Content-Type"
										) == 0
									)
								{
									// Parameters after the first semicolon are discarded; a
									// repeated Content-Type header overwrites the earlier value.
									string contentTypeHeaderValue = value.ToString();
									string[] matches = contentTypeHeaderValue.Split(HttpDetector._semicolons);
									if (matches.Length > 0)
									{
										contentType = matches[0].Trim();
									}
								}
								else if (
									StringComparer.InvariantCultureIgnoreCase.Compare(
										headerName,
										"Content-Encoding"
										) == 0
									)
								{
									contentEncoding = value.ToString().Trim();
								}
							}

							// Reset for the next header.
							//
							name.Clear();
							// Switching back to name makes the next line start with a header name,
							// and previous is reset so the LF just seen cannot pair with a later
							// byte.
							value.Clear();
							current = name;
							previous = 0;
							charsRead = 0;
						}
						else
						{
							// Every colon is dropped and switches input to the value, so a colon
							// inside a value is missing from the stored text.
							if (next == ':')
							{
								current = value;
							}
							else if (IsTextCharacter(next))
							{
								// CR, other control bytes and bytes from 127 up are not appended,
								// though previous still records them.
								current.Append((char)next);
							}

							// previous is updated only outside the line-end branch, so it holds CR
							// when the following byte is LF.
							previous = next;
						}
					}
					while (!firstEmptyHeaderFound);

					// If no Content-Type header was found then we play it
					// safe and fail the response.
					//
					if (string.IsNullOrEmpty(contentType))
					{
						status.SignalError(
							"HTTP response headers do not include a "
							+ "content type."
							);
						return false;
					}

					// If we don't have a content encoding, then we use the
					// original stream.
					//
					if (string.IsNullOrEmpty(contentEncoding))
					{
						// Without an encoding the original stream is returned at its current
						// position, the first body byte.
						formatStream = inputStream;
						return true;
					}

					// At the moment, we understand gzip and deflate content
					// encodings.
					//
					if (StringComparer.InvariantCultureIgnoreCase.Compare(
							contentEncoding,
							"gzip") == 0
						)
					{
						// The decompressing wrapper reads from the original stream starting at the
						// body.
						formatStream =
							new GZipStream(inputStream, CompressionMode.Decompress);
						return true;
					}

					if (StringComparer.InvariantCultureIgnoreCase.Compare(
							contentEncoding,
							"deflate") == 0
						)
					{
						formatStream =
							new DeflateStream(inputStream, CompressionMode.Decompress);
						return true;
					}

					status.SignalError(
						"HTTP response headers indicate an unknown content "
						+ "encoding (\"{0}\").",
						contentEncoding
						);
					return false;
				}
				catch (Exception exception)
				{
					// Exceptions, such as from reading the stream, are reported and become a false
					// result.
					status.SignalException(exception);
					status.SignalError(
						"Unexpected exception while processing HTTP "
						+ "response headers."
						);
					return false;
				}
			}

			/// <summary>
			/// Accepts tab and printable ASCII from 32 through 126.
			/// </summary>
			protected static bool IsTextCharacter(
				int character
				)
			{
				return
					(character == '\t')
					||
					(character >= ' '
					 && character < 127
					 );
			}

			/// <summary>
			/// A single seven-byte signature, so the HTTP detector stays active for at most seven
			/// rounds.
			/// </summary>
			private static readonly byte[][] _expectedPrefixes =
				new byte[][]
				{
					new byte[]
						{
							(byte)'H',
							(byte)'T',
							(byte)'T',
							(byte)'P',
							(byte)'/',
							(byte)'1',
							(byte)'.',
						},
				};

			private static readonly char[] _semicolons =
				new char[]
					{
						';',
					};
		}

		/// <summary>
		/// Matches an opening brace or bracket, optionally preceded by a byte order mark or a zero
		/// byte, and returns the stream rewound to its start with content type application/json.
		/// </summary>
		public class JsonDetector : IFormatDetector
		{
			public JsonDetector()
			{
			}

			public string Name
			{
				get
				{
					return "JSON";
				}
			}

			/// <summary>
			/// For a UTF-8 BOM followed by '{', the rounds give PrefixMatch at one, two and three
			/// bytes and ExactMatch at four. On a match the rewinder returns the stream to its
			/// starting position, so the returned stream includes the mark and the brace.
			/// </summary>
			public FormatDetectorResponses TryFormatMatch(
				byte[] prefixBytes,
				Stream inputStream,
				Func<Stream> inputRewinder,
				IFormatDetector engineForNestedFormats,
				IStatus status,
				out string contentType,
				out Stream formatStream
				)
			{
				using (IStatus localStatus =
						status.EnterIsolatedRegion(
						this.Name,
						"FormatDetector.JsonDetector"
						)
					)
				{
					contentType = null;
					formatStream = null;

					// Did we have an initial prefix?
					//
					byte[] prefixBytesCopy = null;
					int prefixSize = 0;
					if (prefixBytes != null)
					{
						prefixBytesCopy = prefixBytes.ToArray();
						prefixSize = prefixBytesCopy.Length;
					}
					if (prefixSize == 0)
					{
						return
							FormatDetectorResponses.NeedMorePrefixBytes
							|
							FormatDetectorResponses.StreamPostionIsUnchanged;
					}

					// Check the prefix bytes for exact/partial/no matches.
					//
					MatchPrefixResponse response =
						MatchAnyPrefix(_expectedPrefixes, prefixBytes);

					// Act on that response
					//
					switch (response)
					{
						case MatchPrefixResponse.NoMatch:
							return FormatDetectorResponses.StreamPostionIsUnchanged;

						case MatchPrefixResponse.PrefixMatch:
							return
								FormatDetectorResponses.NeedMorePrefixBytes
								|
								FormatDetectorResponses.StreamPostionIsUnchanged;

						case MatchPrefixResponse.ExactMatch:
							contentType = "application/json";
							formatStream = inputRewinder();
							return FormatDetectorResponses.MatchedFormat;

						default:
							throw new InvalidOperationException("Internal error");
					}
				}
			}

			/// <summary>
			/// Entries are one to four bytes long, so JSON is decided within four rounds.
			/// </summary>
			private static readonly byte[][] _expectedPrefixes =
				new byte[][]
				{
					// UTF-8 without BOM.
					//
					new byte[]
						{
							(byte)'{',
						},
					new byte[]
						{
							(byte)'[',
						},

					// UTF-16, big endian, without BOM.
					//
					new byte[]
						{
							(byte)0x00,
							(byte)'{',
						},
					new byte[]
						{
							(byte)0x00,
							(byte)'[',
						},

					// UTF-8 with BOM .
					//
					new byte[]
						{
							(byte)0xEF,
							(byte)0xBB,
							(byte)0xBF,
							(byte)'{',
						},
					new byte[]
						{
							(byte)0xEF,
							(byte)0xBB,
							(byte)0xBF,
							(byte)'[',
						},

					// UTF-16, little endian, with BOM.
					//
					new byte[]
						{
							(byte)0xFF,
							(byte)0xFE,
							(byte)'{',
							(byte)0x00,
						},
					new byte[]
						{
							(byte)0xFF,
							(byte)0xFE,
							(byte)'[',
							(byte)0x00,
						},

					// UTF-16, big endian, with BOM.
					//
					new byte[]
						{
							(byte)0xFE,
							(byte)0xFF,
							(byte)0x00,
							(byte)'{',
						},
					new byte[]
						{
							(byte)0xFE,
							(byte)0xFF,
							(byte)0x00,
							(byte)'[',
						},
				};
		}

		/// <summary>
		/// Matches an XML declaration signature, then parses the root element from the rewound
		/// stream to pick a content type from registered rules, defaulting to text/xml.
		/// </summary>
		public class XmlDetector : IFormatDetector
		{
			/// <summary>
			/// Rules added by AddXmlContentType, checked in insertion order; the first matching
			/// rule wins.
			/// </summary>
			protected List<XmlContentTypeInfo> contentTypeInformation =
				new List<XmlContentTypeInfo>();

			public XmlDetector()
			{
			}

			public string Name
			{
				get
				{
					return "XML";
				}
			}

			/// <summary>
			/// On an exact match the stream is rewound twice: once for the XmlReader to read up to
			/// the root element, and again so the returned stream starts at the first byte. A null
			/// content type means parsing failed; the None result lacks the unchanged flag, so the
			/// engine moves the stream back.
			/// </summary>
			public FormatDetectorResponses TryFormatMatch(
				byte[] prefixBytes,
				Stream inputStream,
				Func<Stream> inputRewinder,
				IFormatDetector engineForNestedFormats,
				IStatus status,
				out string contentType,
				out Stream formatStream
				)
			{
				using (IStatus localStatus =
						status.EnterIsolatedRegion(
						this.Name,
						"FormatDetector.XmlDetector"
						)
					)
				{
					contentType = null;
					formatStream = null;

					// Did we have an initial prefix?
					//
					byte[] prefixBytesCopy = null;
					int prefixSize = 0;
					if (prefixBytes != null)
					{
						prefixBytesCopy = prefixBytes.ToArray();
						prefixSize = prefixBytesCopy.Length;
					}
					if (prefixSize == 0)
					{
						return
							FormatDetectorResponses.NeedMorePrefixBytes
							|
							FormatDetectorResponses.StreamPostionIsUnchanged;
					}

					// Check the prefix bytes for exact/partial/no matches.
					//
					MatchPrefixResponse response =
						MatchAnyPrefix(_expectedPrefixes, prefixBytes);

					// Act on that response
					//
					switch (response)
					{
						case MatchPrefixResponse.NoMatch:
							return FormatDetectorResponses.StreamPostionIsUnchanged;

						case MatchPrefixResponse.PrefixMatch:
							return
								FormatDetectorResponses.NeedMorePrefixBytes
								|
								FormatDetectorResponses.StreamPostionIsUnchanged;

						case MatchPrefixResponse.ExactMatch:
							contentType =
								this.DetectContentTypeFromXmlStream(
									inputRewinder(),
									localStatus
									);
							if (contentType != null)
							{
								formatStream = inputRewinder();
								return FormatDetectorResponses.MatchedFormat;
							}
							return FormatDetectorResponses.None;

						default:
							throw new InvalidOperationException("Internal error");
					}
				}
			}

			/// <summary>
			/// MoveToContent skips the declaration, comments and whitespace to reach the first
			/// element. If the content is not an element or no rule matches, the result is
			/// text/xml, and null is returned only after an exception. DTDs are ignored and
			/// XmlResolver is null, so external references are not resolved.
			/// </summary>
			private string DetectContentTypeFromXmlStream(
				Stream inputStream,
				IStatus status
				)
			{
				XmlReader xmlReader = null;

				try
				{
					XmlReaderSettings settings = new XmlReaderSettings();
					settings.DtdProcessing = DtdProcessing.Ignore;
					settings.XmlResolver = null;

					xmlReader =
						XmlReader.Create(inputStream, settings);

					string rootNamespaceUri = null;
					string rootElementName = null;

					xmlReader.MoveToContent();
					if (xmlReader.NodeType == XmlNodeType.Element)
					{
						rootNamespaceUri = xmlReader.NamespaceURI;
						rootElementName = xmlReader.LocalName;
						foreach (
							XmlContentTypeInfo candidate
							in contentTypeInformation
							)
						{
							if (
								candidate.Matches(
									rootNamespaceUri,
									rootElementName
									)
								)
							{
								return candidate.contentType;
							}
						}
						return "text/xml";
					}

					return "text/xml";
				}
				catch (Exception exception)
				{
					status.SignalException(exception);
					status.SignalError(
						"Unexpected exception while detecting XML format "
						+ "content type."
						);
					return null;
				}
				finally
				{
					// Closing the reader leaves the stream open because CloseInput keeps its
					// default of false, which the caller's second rewind depends on.
					if (xmlReader != null)
					{
						xmlReader.Close();
					}
				}
			}

			/// <summary>
			/// A null namespace or element name acts as a wildcard, so a rule given only a content
			/// type matches every root and, being checked in order, hides rules added after it.
			/// </summary>
			public void AddXmlContentType(
				string contentType,
				string rootNamespaceUri = null,
				string rootElementName = null
				)
			{
				if (contentType == null)
				{
					throw new ArgumentNullException("contentType");
				}

				this.contentTypeInformation.Add(
					new XmlContentTypeInfo(
						contentType,
						rootNamespaceUri,
						rootElementName
						)
					);
			}

			/// <summary>
			/// Each entry is the same six-character opening, with and without interleaved zero
			/// bytes and leading marks; the trailing space is part of every entry, and the longest
			/// entry is 14 bytes.
			/// </summary>
			private static readonly byte[][] _expectedPrefixes =
				new byte[][]
				{
					new byte[]
						{
							(byte)'<',
							(byte)'?',
							(byte)'x',
							(byte)'m',
							(byte)'l',
							(byte)' ',
						},
					new byte[]
						{
							(byte)'<',
							(byte)0x00,
							(byte)'?',
							(byte)0x00,
							(byte)'x',
							(byte)0x00,
							(byte)'m',
							(byte)0x00,
							(byte)'l',
							(byte)0x00,
							(byte)' ',
							(byte)0x00,
						},
					new byte[]
						{
							(byte)0x00,
							(byte)'<',
							(byte)0x00,
							(byte)'?',
							(byte)0x00,
							(byte)'x',
							(byte)0x00,
							(byte)'m',
							(byte)0x00,
							(byte)'l',
							(byte)0x00,
							(byte)' ',
						},
					new byte[]
						{
							(byte)0xEF,
							(byte)0xBB,
							(byte)0xBF,
							(byte)'<',
							(byte)'?',
							(byte)'x',
							(byte)'m',
							(byte)'l',
							(byte)' ',
						},
					new byte[]
						{
							(byte)0xFF,
							(byte)0xFE,
							(byte)'<',
							(byte)0x00,
							(byte)'?',
							(byte)0x00,
							(byte)'x',
							(byte)0x00,
							(byte)'m',
							(byte)0x00,
							(byte)'l',
							(byte)0x00,
							(byte)' ',
							(byte)0x00,
						},
					new byte[]
						{
							(byte)0xFE,
							(byte)0xFF,
							(byte)0x00,
							(byte)'<',
							(byte)0x00,
							(byte)'?',
							(byte)0x00,
							(byte)'x',
							(byte)0x00,
							(byte)'m',
							(byte)0x00,
							(byte)'l',
							(byte)0x00,
							(byte)' ',
						},
				};

			/// <summary>
			/// Immutable rule pairing a content type with an optional root namespace and local
			/// name.
			/// </summary>
			protected class XmlContentTypeInfo
			{
				public readonly string rootNamespaceUri;
				public readonly string rootElementName;
				public readonly string contentType;

				public XmlContentTypeInfo(
					string contentType,
					string rootNamespaceUri,
					string rootElementName
					)
				{
					this.contentType = contentType;
					this.rootNamespaceUri = rootNamespaceUri;
					this.rootElementName = rootElementName;
				}

				/// <summary>
				/// Null fields match anything, others need ordinal equality; a rule with only the
				/// namespace set matches any root in that namespace whatever its local name.
				/// </summary>
				public bool Matches(
					string candidateRootNamespaceUri,
					string candidateRootElementName
					)
				{
					return
						(
							(this.rootNamespaceUri == null)
							|| (this.rootNamespaceUri == candidateRootNamespaceUri)
						)
						&&
						(
							(this.rootElementName == null)
							|| (this.rootElementName == candidateRootElementName)
						);
				}
			}
		}
	}
}
