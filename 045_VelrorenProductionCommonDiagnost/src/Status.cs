/*
 * Creates, combines and serializes IStatus objects, which record status entries (errors, warnings,
 * begin and region scopes). New picks an implementation in this order: a per-thread delegate, then
 * a shared factory guarded by a lock, then TestingImplementation. Any first tries to realize a
 * given object, then a runtime hook, then New. WriteToStream and ReadFromStream convert status
 * data to and from XML or gzip-compressed JSON, choosing the reader by detected content type. The
 * nested implementations record entries with parent links and recycling (ApiScopedImplementation),
 * only count problems (DoNothingImplementation), fan out to several targets (TeeImplementation) or
 * build a reader tree directly (TestingImplementation).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using Velroren.Production.Common.Diagnostics.FormatDetection;
using Velroren.Production.Common.Diagnostics.JsonStream;
using Velroren.Production.Common.Diagnostics.Serialization;


namespace Velroren.Production.Common.Diagnostics
{
	public static partial class Status
	{
		/// <summary>
		/// Content types written in the HTTP header of the JSON output; the XML one is also
		/// registered with the format detector so status documents can be recognized on read.
		/// </summary>
		private const string StatusXmlContentType = "application/vnd.velroren.merak.status+xml";
		private const string StatusJsonContentType = "application/vnd.velroren.merak.status+json";

		/// <summary>
		/// Guards FactoryDelegate and RuntimeContextHook; ThreadStaticDelegate needs no lock
		/// because each thread sees only its own value.
		/// </summary>
		private static readonly object LockObject = new object ();


		private static Func<IStatus> _factoryDelegate;

		/// <summary>
		/// Every thread starts with null here, and setting it on one thread leaves all other
		/// threads unaffected.
		/// </summary>
		[ThreadStatic]

		private static Func<IStatus> _threadStaticDelegate;

		private static Func<IStatus> _runtimeContextHook;






		/// <summary>
		/// Returns a fresh instance on each call, with its own counters, rather than the shared
		/// singleton.
		/// </summary>
		public static IStatus DoNothing ()
		{
			return new Status.DoNothingImplementation ();
		}

		/// <summary>
		/// The thread delegate takes precedence over the shared factory; with neither set, the
		/// result is a TestingImplementation.
		/// </summary>
		public static IStatus New ()
		{
			if (ThreadStaticDelegate != null) {
				return ThreadStaticDelegate ();
			}

			// Copying to a local takes the lock only once and keeps a concurrent reset to null
			// from landing between the check and the call.
			var cb = FactoryDelegate;

			return cb != null ? cb () : new Status.TestingImplementation ();
		}

		/// <summary>
		/// A null object, or one that Realize cannot turn into a status, falls back to Any().
		/// </summary>
		public static IStatus Any (object o)
		{
			if (o != null) {
				var s = Realize (o);

				if (s != null) {
					return s;
				}
			}

			return Any ();
		}

		public static IStatus Any ()
		{
			var cb = RuntimeContextHook;

			return cb != null ? cb () : New ();
		}

		/// <summary>
		/// Returns null rather than throwing when RealizerHelper cannot produce a status from the
		/// object.
		/// </summary>
		public static IStatus Realize (object o)
		{
			IStatus s;

			if (RealizerHelper.TryRealize (o, out s)) {
				return s;
			}

			return null;
		}



		public static Func<IStatus> FactoryDelegate {
			get {
				lock (LockObject) {
					return _factoryDelegate;
				}
			}
			set {
				lock (LockObject) {
					_factoryDelegate = value;
				}
			}
		}

		public static Func<IStatus> ThreadStaticDelegate {
			get {
				return _threadStaticDelegate;
			}
			set {
				_threadStaticDelegate = value;
			}
		}

		public static Func<IStatus> RuntimeContextHook {
			get {
				lock (LockObject) {
					return _runtimeContextHook;
				}
			}
			set {
				lock (LockObject) {
					_runtimeContextHook = value;
				}
			}
		}



		/// <summary>
		/// With preferXml the stream receives only an XML document. Otherwise it receives an
		/// HTTP/1.1 200 response: ASCII headers followed by a gzip-compressed JSON body. Any
		/// exception is recorded on status as both an exception and an error entry, and the method
		/// returns false.
		/// </summary>
		public static bool WriteToStream (IStatusReader reader, Stream outputStream, IStatus status, bool preferXml = false)
		{
			try {
				if (preferXml) {
					// XmlWriter.Create with default settings does not close outputStream when the
					// writer is closed.
					var xmlWriter = XmlWriter.Create (outputStream);

					StatusXmlSerializer.WriteToXml (reader, xmlWriter, status);
					xmlWriter.Close ();
				} else {
					TextWriter textWriter = new StreamWriter (outputStream, Encoding.ASCII);

					textWriter.Write ("HTTP/1.1 200 OK\r\n");
					textWriter.Write ("Content-Type: " + StatusJsonContentType + "\r\n");
					textWriter.Write ("Content-Encoding: gzip\r\n");
					// The "R" format produces the RFC 1123 date form that HTTP Date headers use.
					textWriter.Write ("Date: {0}\r\n", DateTime.UtcNow.ToString ("R"));
					textWriter.Write ("\r\n");
					// The headers must reach outputStream uncompressed before the GZipStream wraps
					// it. Without this flush, they could stay buffered and land after the
					// compressed body.
					textWriter.Flush ();

					// leaveOpen is not passed, so disposing the GZipStream also closes
					// outputStream.
					using (var gzipStream = new GZipStream (outputStream, CompressionMode.Compress)) {
						textWriter = new StreamWriter (gzipStream);

						var jsonWriter = new JsonWriter (textWriter);

						StatusJsonSerializer.WriteToJson (reader, jsonWriter, status);
						// Pushes the buffered JSON into the compressor before the GZipStream is
						// disposed; the inner StreamWriter itself is never disposed.
						textWriter.Flush ();
					}
				}

				return true;
			} catch (Exception ex) {
				status.SignalException (ex);
				status.SignalError ("Unexpected exception while writing status to file/stream.");

				return false;
			}
		}

		/// <summary>
		/// Registers the status XML content type with the detector's XML detector, then detects the
		/// format. Reading continues from detectedStream, not inputStream. The status type or plain
		/// text/xml selects XML, and the status type or application/json selects JSON. Any other
		/// detected type, or a failed detection, signals an error on status and returns null.
		/// </summary>
		public static IStatus ReadFromStream (Stream inputStream, IStatus writer, IStatus status)
		{
			var detector = new FormatDetector (true, null);
			var xmlDetector = (FormatDetector.XmlDetector)detector.GetDetectorByName ("XML");

			xmlDetector.AddXmlContentType (StatusXmlContentType, StatusXmlSerializer._statusNamespaceUri, null);

			string contentType;
			Stream detectedStream;

			if (detector.DetectFormat (inputStream, status, out contentType, out detectedStream)) {
				// The comparison ignores case, so "TEXT/XML" is accepted as well.
				if (StringComparer.InvariantCultureIgnoreCase.Compare (contentType, StatusXmlContentType) == 0 || StringComparer.InvariantCultureIgnoreCase.Compare (contentType, "text/xml") == 0) {
					var xmlReader = XmlReader.Create (detectedStream);

					return StatusXmlSerializer.ReadFromXml (xmlReader, writer, status);
				}

				if (StringComparer.InvariantCultureIgnoreCase.Compare (contentType, StatusJsonContentType) == 0 || StringComparer.InvariantCultureIgnoreCase.Compare (contentType, "application/json") == 0) {
					var jsonReader = new JsonReader (new StreamReader (detectedStream));

					return StatusJsonSerializer.ReadFromJson (jsonReader, writer, status);
				}

				status.SignalError ("Input stream does not appear to be in a recognizable status format.");

				return null;
			}

			status.SignalError ("Cannot determine the format of input status stream.");

			return null;
		}

		/// <summary>
		/// cloneFlag false: an array passed directly is used without copying, so later changes to
		/// that array are seen by the tee.
		/// </summary>
		public static IStatus Tee (params IStatus[] targets)
		{
			return new Status.TeeImplementation (targets, false);
		}

		/// <summary>
		/// Always copies the sequence, so the tee is unaffected by later changes to the source
		/// collection.
		/// </summary>
		public static IStatus Tee (IEnumerable<IStatus> targets)
		{
			return new Status.TeeImplementation (targets, true);
		}



		/// <summary>
		/// Stores all entries in one flat list with Parent links instead of a tree. _callStack
		/// holds the Begin and Region entries still open, and a new entry's parent is the top of
		/// that stack. When the outermost open entry is disposed, every entry is moved to the
		/// recycle list for reuse.
		/// </summary>
		public sealed class ApiScopedImplementation : IStatus, IStatusReaderSource
		{
			public IStatus AddStatusEntry (StatusEntryKind kind, DateTime timestamp, Guid classification, string message, string description, IEnumerable<KeyValuePair<string, string>> additionalProperties)
			{
				var entry = GetNextWritingEntry ();
				WritingEntry currentParent;

				// An entry added directly to this object while a region is open becomes a child of
				// the innermost open region. With nothing open, Timestamp is refreshed to the
				// current time.
				if (_callStack.Count > 0) {
					currentParent = _callStack.Peek ();
				} else {
					Timestamp = DateTime.UtcNow;
					currentParent = null;
				}

				entry.Initialize (currentParent, kind, timestamp, classification, message, description, additionalProperties);
				_currentEntries.Add (entry);

				// Only Begin and Region entries return a handle and are pushed; all other kinds
				// return null.
				if (kind == StatusEntryKind.Begin || kind == StatusEntryKind.Region) {
					_callStack.Push (entry);

					return entry;
				}

				return null;
			}

			void IDisposable.Dispose ()
			{
				/* Since this shouldn't be recreated for hierarchical logging, do nothing. */
			}

			public bool HasErrors {
				get {
					// Counts only top-level non-Region entries. Begin entries report errors from
					// their own descendants through WritingEntry.HasErrors.
					return _currentEntries.Any (entry => entry.Parent == null && entry.Kind != StatusEntryKind.Region && entry.HasErrors);
				}
			}

			public bool HasWarnings {
				get {
					return _currentEntries.Any (entry => entry.Parent == null && entry.Kind != StatusEntryKind.Region && entry.HasWarnings);
				}
			}





			public DateTime Timestamp { get; set; }

			public Guid Classification { get; set; }

			public string Message { get; set; }

			public string Description { get; set; }





			/// <summary>
			/// Builds a new reader tree from the current entries on every call. The root is a Begin
			/// reader carrying this object's own properties, and its children are the top-level
			/// entries. After the outermost entry is disposed, the entries are recycled and the
			/// tree has no children.
			/// </summary>
			IStatusReader IObjectSource<IStatusReader>.GetSourcedObject ()
			{
				var reader = new StatusReader.TestingImplementation {
					Kind = StatusEntryKind.Begin,
					Message = Message,
					Description = Description,
					Timestamp = Timestamp,
					Classification = Classification
				};

				var readers = _currentEntries.Where (e => e.Parent == null).Select (CreateReader).ToList ();

				reader.Children = readers;

				return reader;
			}

			private IStatusReader CreateReader (WritingEntry entry)
			{
				var reader = new StatusReader.TestingImplementation {
					Kind = entry.Kind,
					Timestamp = entry.Timestamp,
					Classification = entry.Classification,
					Message = entry.Message,
					Description = entry.Description,
					AdditionalProperties = entry.AdditionalProperties
				};
				// Scans the whole entry list once per entry, so building the tree grows
				// quadratically with the number of entries.
				var readers = _currentEntries.Where (e => e.Parent == entry).Select (e => CreateReader (e)).ToList ();

				reader.Children = readers;

				return reader;
			}





			/// <summary>
			/// Takes from the end of the recycle list. No clearing is needed, because Initialize
			/// overwrites every field of a reused entry.
			/// </summary>
			private WritingEntry GetNextWritingEntry ()
			{
				WritingEntry entry;
				var recycledCount = _recycledEntries.Count;

				if (recycledCount > 0) {
					entry = _recycledEntries [--recycledCount];
					_recycledEntries.RemoveAt (recycledCount);
				} else {
					entry = new WritingEntry (this);
				}

				return entry;
			}

			/// <summary>
			/// Pops the disposed entry and any still-open entries above it. For example, with stack
			/// A, B, C (C on top), disposing B pops C and B and leaves A. Disposing A then empties
			/// the stack and recycles every entry. An entry that is not on the stack is ignored.
			/// </summary>
			private void OnWritingEntryDisposed (WritingEntry entry)
			{
				if (_callStack.Contains (entry)) {
					while (_callStack.Count > 0) {
						var thisEntry = _callStack.Pop ();

						if (thisEntry == entry) {
							if (_callStack.Count == 0) {
								RecycleAllCurrentEntries ();
							}

							return;
						}
					}
				}
			}

			private void RecycleAllCurrentEntries ()
			{
				_recycledEntries.AddRange (_currentEntries);
				_currentEntries.Clear ();
			}



			private Stack<WritingEntry> _callStack = new Stack<WritingEntry> ();
			private List<WritingEntry> _currentEntries = new List<WritingEntry> ();
			private List<WritingEntry> _recycledEntries = new List<WritingEntry> ();



			/// <summary>
			/// Serves both as the stored record and as the IStatus handle returned to callers.
			/// Children added through it attach directly to it and are never pushed onto the
			/// owner's call stack.
			/// </summary>
			internal class WritingEntry : IStatus
			{
				public WritingEntry Parent;
				public StatusEntryKind Kind;
				public DateTime Timestamp;
				public Guid Classification;
				public string Message;
				public string Description;
				public List<KeyValuePair<string, string>> AdditionalProperties;

				private readonly ApiScopedImplementation _owner;

				public WritingEntry (ApiScopedImplementation owner)
				{
					_owner = owner;
				}

				public void Initialize (WritingEntry parent, StatusEntryKind kind, DateTime timestamp, Guid classification, string message, string description, IEnumerable<KeyValuePair<string, string>> additionalProperties)
				{
					Parent = parent;
					Kind = kind;
					Timestamp = timestamp;
					Classification = classification;
					Message = message;
					Description = description;
					// Copies the properties into a new list so later changes to the caller's
					// sequence are not seen.
					AdditionalProperties = additionalProperties != null ? new List<KeyValuePair<string, string>> (additionalProperties) : null;
				}

				public void Clear ()
				{
					Parent = null;
					Kind = StatusEntryKind.Error;
					Timestamp = DateTime.MinValue;
					Classification = Guid.Empty;
					Message = null;
					Description = null;
					AdditionalProperties = null;
				}

				public IStatus AddStatusEntry (StatusEntryKind kind, DateTime timestamp, Guid classification, string message, string description, IEnumerable<KeyValuePair<string, string>> additionalProperties)
				{
					var childEntry = _owner.GetNextWritingEntry ();

					childEntry.Initialize (this, kind, timestamp, classification, message, description, additionalProperties);
					_owner._currentEntries.Add (childEntry);
					if (kind == StatusEntryKind.Begin || kind == StatusEntryKind.Region) {
						return childEntry;
					}

					return null;
				}

				public void Dispose ()
				{
					_owner.OnWritingEntryDisposed (this);
				}

				public bool HasErrors {
					get {
						// Because && binds tighter than ||, the result is true when this entry is
						// an Error, or when it is Begin or Region and some non-Region child
						// reports errors.
						return (Kind == StatusEntryKind.Begin || Kind == StatusEntryKind.Region) && _owner._currentEntries.Any (entry => entry.Parent == this && entry.Kind != StatusEntryKind.Region && entry.HasErrors) || Kind == StatusEntryKind.Error;
					}
				}

				public bool HasWarnings {
					get {
						return (Kind == StatusEntryKind.Begin || Kind == StatusEntryKind.Region) && _owner._currentEntries.Any (entry => entry.Parent == this && entry.Kind != StatusEntryKind.Region && entry.HasWarnings) || Kind == StatusEntryKind.Warning;
					}
				}
			}
		}








		/// <summary>
		/// Records nothing but error and warning counts. Begin returns this same instance, so
		/// counts accumulate in it. Region returns a new instance whose counts are kept separately.
		/// </summary>
		public sealed class DoNothingImplementation : IStatus
		{
			/// <summary>
			/// Lazy&lt;T&gt; without a factory builds the instance with the public parameterless
			/// constructor.
			/// </summary>
			private static readonly Lazy<Status.DoNothingImplementation> Singleton = new Lazy<Status.DoNothingImplementation> (
				LazyThreadSafetyMode.ExecutionAndPublication);



			private int _errorCount;
			private int _warningCount;



			public DoNothingImplementation ()
			{
			}



			/// <summary>
			/// The one instance is shared by every caller, and each call zeroes its counts without
			/// a lock, including counts another caller is still using.
			/// </summary>
			public static IStatus GetSingleton ()
			{
				/* Reset the counts. */

				var singleton = Singleton.Value;

				singleton._errorCount = 0;
				singleton._warningCount = 0;

				return singleton;
			}

			public IStatus AddStatusEntry (StatusEntryKind kind, DateTime timestamp, Guid classification, string message, string description, IEnumerable<KeyValuePair<string, string>> additionalProperties)
			{
				IStatus rt = null;

				switch (kind) {
				case StatusEntryKind.Error:
					_errorCount++;

					break;
				case StatusEntryKind.Region:
					rt = new Status.DoNothingImplementation ();
					break;
				case StatusEntryKind.Begin:
					rt = this;
					break;
				case StatusEntryKind.Warning:
					_warningCount++;

					break;
				default:
					break;
				}

				return rt;
			}



			void IDisposable.Dispose ()
			{
			}

			bool IStatusFlags.HasErrors {
				get {
					return _errorCount > 0;
				}
			}

			bool IStatusFlags.HasWarnings {
				get {
					return _warningCount > 0;
				}
			}
		}








		/// <summary>
		/// Forwards each entry to every target in order. Begin and Region entries return a new tee
		/// over the handles the targets returned. Error and warning flags come from the first
		/// target only.
		/// </summary>
		public sealed class TeeImplementation : IStatus, IStatusReaderSource
		{
			private readonly IStatus _firstTarget;
			private readonly int _targetCount;
			private readonly IStatus[] targetArray;

			public TeeImplementation (IEnumerable<IStatus> targets, bool cloneFlag)
			{
				if (targets == null) {
					throw new ArgumentNullException ("targets");
				}

				// Uses the array as-is only when cloneFlag is false and targets already is an
				// array; in every other case the sequence is copied.
				targetArray = !cloneFlag ? targets as IStatus[] ?? targets.ToArray () : targets.ToArray ();

				// The null check runs before the count check, and an empty sequence fails with
				// ArgumentOutOfRangeException.
				if (targetArray.Any (s => s == null)) {
					throw new ArgumentException ("One or more status Tee target(s) is null.");
				}

				_targetCount = targetArray.Length;

				if (_targetCount <= 0) {
					throw new ArgumentOutOfRangeException ("targets", "No Tee targetArray were specified.");
				}

				_firstTarget = targetArray [0];
			}

			public TeeImplementation (IEnumerable<IStatus> targets) :
				this (targets, true)
			{
			}

			public IEnumerable<IStatus> Targets {
				get {
					return targetArray;
				}
			}

			IStatus IStatus.AddStatusEntry (StatusEntryKind kind, DateTime timestamp, Guid classification, string message, string description, IEnumerable<KeyValuePair<string, string>> additionalProperties)
			{
				return kind == StatusEntryKind.Begin || kind == StatusEntryKind.Region
					? AddStatusEntryRegionReturn (kind, timestamp, classification, message, description, additionalProperties)
					: AddStatusEntryNullReturn (kind, timestamp, classification, message, description, additionalProperties);
			}

			private IStatus AddStatusEntryNullReturn (StatusEntryKind kind, DateTime timestamp, Guid classification, string message, string description, IEnumerable<KeyValuePair<string, string>> additionalProperties)
			{
				foreach (var s in Targets) {
					s.AddStatusEntry (kind, timestamp, classification, message, description, additionalProperties);
				}

				return null;
			}

			/// <summary>
			/// If any target returns null for a Begin or Region entry, the child tee's constructor
			/// throws ArgumentException.
			/// </summary>
			private IStatus AddStatusEntryRegionReturn (StatusEntryKind kind, DateTime timestamp, Guid classification, string message, string description, IEnumerable<KeyValuePair<string, string>> additionalProperties)
			{
				List<IStatus> childTargetArray = new List<IStatus> (_targetCount);

				foreach (var s in Targets) {
					childTargetArray.Add (s.AddStatusEntry (kind, timestamp, classification, message, description, additionalProperties));
				}

				return new Status.TeeImplementation (childTargetArray);
			}

			void IDisposable.Dispose ()
			{
				foreach (var s in Targets) {
					s.Dispose ();
				}
			}

			bool IStatusFlags.HasErrors {
				get {
					return _firstTarget.HasErrors;
				}
			}

			bool IStatusFlags.HasWarnings {
				get {
					return _firstTarget.HasWarnings;
				}
			}

			/// <summary>
			/// Returns the first non-null reader from the targets that can supply one; with none,
			/// the result is null.
			/// </summary>
			IStatusReader IObjectSource<IStatusReader>.GetSourcedObject ()
			{
				foreach (var s in Targets) {
					var source = s as IObjectSource<IStatusReader>;

					if (source != null) {
						var reader = source.GetStatusReader ();

						if (reader != null) {
							return reader;
						}
					}
				}

				return null;
			}
		}










		#region Inner and Nested Classes


		/// <summary>
		/// Builds a StatusReader tree directly. _children is the same list the reader exposes as
		/// Children, so added entries are visible immediately. Dispose only nulls the field, so the
		/// reader keeps its children while further AddStatusEntry calls throw
		/// ObjectDisposedException.
		/// </summary>
		public class TestingImplementation : IStatus, IStatusReaderSource
		{
			private readonly StatusReader.TestingImplementation _reader;
			private List<IStatusReader> _children = new List<IStatusReader> ();
			private readonly List<Status.TestingImplementation> _nestedWriters = new List<Status.TestingImplementation> ();



			public TestingImplementation ()
			{
				_reader = new StatusReader.TestingImplementation {
					Kind = StatusEntryKind.Begin,
					Children = _children
				};
			}

			public TestingImplementation (StatusReader.TestingImplementation reader)
			{
				_reader = reader;
				_reader.Children = _children;
			}



			public virtual IStatus AddStatusEntry (StatusEntryKind kind, DateTime timestamp, Guid classification, string message, string description, IEnumerable<KeyValuePair<string, string>> additionalProperties)
			{
				if (_children == null) {
					throw new ObjectDisposedException ("TestingStatusWriter");
				}

				if (!_reader.IsRegion ()) {
					throw new InvalidOperationException ("Status entries can only be added to status regions!");
				}

				var childReader = new StatusReader.TestingImplementation {
					Kind = kind,
					Timestamp = timestamp,
					Classification = classification,
					Message = message,
					Description = description
				};

				if (additionalProperties != null) {
					childReader.AdditionalProperties = additionalProperties.ToArray ();
				}

				_children.Add (childReader);

				// Only children whose reader reports IsRegion get a writer. That writer is kept so
				// IsProperlyDisposed can check it later.
				var childWriter = childReader.IsRegion () ? new Status.TestingImplementation (childReader) : null;

				if (childWriter != null) {
					_nestedWriters.Add (childWriter);
				}

				return childWriter;
			}



			public virtual bool HasErrors {
				get {
					// A Region child counts only when its own Kind is Error. A non-Region child
					// also counts when it reports errors itself.
					return _reader.Children.Any (reader => reader.Kind == StatusEntryKind.Error || reader.Kind != StatusEntryKind.Region && reader.HasErrors);
				}
			}

			public virtual bool HasWarnings {
				get {
					return _reader.Children.Any (reader => reader.Kind == StatusEntryKind.Warning || reader.Kind != StatusEntryKind.Region && reader.HasWarnings);
				}
			}



			public virtual void Dispose ()
			{
				_children = null;
			}

			public virtual IStatusReader GetSourcedObject ()
			{
				return _reader;
			}

			/// <summary>
			/// True only if this writer and, recursively, every nested region writer it created
			/// have been disposed.
			/// </summary>
			public virtual bool IsProperlyDisposed ()
			{
				return _children == null && _nestedWriters.All (nestedWriter => nestedWriter.IsProperlyDisposed ());
			}
		}


		#endregion
	}


}
