using System.IO;
using System.Text;
using Velroren.Production.Common.Diagnostics.JsonStream;
using Velroren.Production.Common.Diagnostics.Serialization;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.Diagnostics
{
	public static partial class Status
	{
		/// <summary>
		/// A status that writes each entry to outputStream as soon as it is added, as one line of
		/// a JSON entry list (see <see cref="StreamingStatusJsonSerializer"/>). Disposing it ends the
		/// list and leaves the stream open. None, after an error on status, when the stream cannot
		/// be written.
		/// </summary>
		public static IStrictOption<IStatus> CreateStreaming (Stream outputStream, StreamingJsonStyle style, IStatus status)
		{
			if (outputStream == null || !outputStream.CanWrite) {
				status.SignalError ("Cannot stream status entries: the output stream is missing or not writable.");

				return StrictOption.None<IStatus> ();
			}

			return StrictOption.Some<IStatus> (new StreamingImplementation (new StreamWriter (outputStream, new UTF8Encoding (false)), style));
		}

		/// <summary>
		/// Like Any(o), but the status can always be read back: one that cannot is teed behind an
		/// in-memory log, which then supplies the reader and the flags.
		/// </summary>
		public static IStatus AnyReadable (object o)
		{
			var s = Any (o);

			return s is IObjectSource<IStatusReader> ? s : Tee (new TestingImplementation (), s);
		}

		/// <summary>
		/// Writes entries as they come; it keeps only the error and warning flags. Errors and
		/// warnings reach the enclosing status through nested regions, not through isolated ones.
		/// </summary>
		public sealed class StreamingImplementation : IStatus
		{
			private readonly Output _output;
			private readonly StreamingImplementation _enclosing;
			private readonly int _level;
			private bool _hasErrors;
			private bool _hasWarnings;

			public StreamingImplementation (TextWriter output, StreamingJsonStyle style)
				: this (new Output { Text = output, Json = new JsonWriter (output), Serializer = new StreamingStatusJsonSerializer (style) }, null, 0)
			{
			}

			private StreamingImplementation (Output output, StreamingImplementation enclosing, int level)
			{
				_output = output;
				_enclosing = enclosing;
				_level = level;
			}

			public IStatus AddStatusEntry (StatusEntryKind kind, System.DateTime timestamp, System.Guid classification, string message, string description, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> additionalProperties)
			{
				var entry = new StatusData { Kind = kind, Timestamp = timestamp, Classification = classification, Message = message, Description = description, AdditionalProperties = additionalProperties };

				lock (_output) {
					if (!_output.Closed) {
						_output.Text.Write (_output.Started ? ',' : '[');
						_output.Started = true;
						_output.Serializer.WriteEntry (_output.Json, _level, entry);
						_output.Text.WriteLine ();
						_output.Text.Flush ();
					}
				}

				for (var s = this; s != null; s = s._enclosing) {
					s._hasErrors |= kind == StatusEntryKind.Error;
					s._hasWarnings |= kind == StatusEntryKind.Warning;
				}

				switch (kind) {
				case StatusEntryKind.NestedRegion:
					return new StreamingImplementation (_output, this, _level + 1);
				case StatusEntryKind.IsolatedRegion:
					return new StreamingImplementation (_output, null, _level + 1);
				default:
					return null;
				}
			}

			public bool HasErrors {
				get { return _hasErrors; }
			}

			public bool HasWarnings {
				get { return _hasWarnings; }
			}

			/// <summary>
			/// Only the top-level status ends the list, once; closing a region writes nothing.
			/// </summary>
			public void Dispose ()
			{
				if (_level == 0) {
					lock (_output) {
						if (!_output.Closed) {
							_output.Text.WriteLine (_output.Started ? "]" : "[]");
							_output.Text.Flush ();
							_output.Closed = true;
						}
					}
				}
			}

			private sealed class Output
			{
				public TextWriter Text;
				public JsonWriter Json;
				public StreamingStatusJsonSerializer Serializer;
				public bool Started;
				public bool Closed;
			}
		}
	}
}
