using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Web;
using System.Text;
using System.Xml;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Linq;

namespace Velroren.Ocean.Core.Internal
{
	/// <summary>
	/// Container of utility functions required by Core.
	/// </summary>
	[EditorBrowsable (EditorBrowsableState.Never)]
	public static class Util
	{
		#region Private constants
		/// <summary>
		/// Each of these characters becomes its %XX form. '%' is included so that Unescape can tell
		/// escaped sequences from literal text.
		/// </summary>
		const string escapedCharacters = "%/:\r\n\t\v&=";
		#endregion

		#region Internal methods

		#region internal static string Escape (string input)
		internal static string Escape (string input)
		{
			ArgumentValidation.CheckForNullReference (input, "input");

			StringBuilder stringBuilderOut = new StringBuilder (input.Length);
			for (int i = 0; i < input.Length; i++) { // Append the character into the output string and copy it escaped, if required
				// The character is appended first and swapped for its escape only when it matches.
				// The break stops after one match, e.g. "a/b" -> "a%2Fb".
				stringBuilderOut.Append (input [i]);

				for(int k = 0 ; k < escapedCharacters.Length ; k++ ) {
					if(input [i] == escapedCharacters[k]) {
						stringBuilderOut.Remove (stringBuilderOut.Length - 1, 1);
						// Uri.HexEscape accepts characters up to 0xFF only; every listed character
						// is ASCII, e.g. '\n' -> "%0A".
						stringBuilderOut.Append (Uri.HexEscape (input [i]));

						// Prevent character duplication when character has been escaped
						break;
					}
				} // Next escape character
			}

			return stringBuilderOut.ToString ();
		}
		#endregion

		#region internal static string Unescape (string input)
		internal static string Unescape (string input)
		{
			ArgumentValidation.CheckForNullReference (input, "input");
			int currentIndex = 0;

			StringBuilder stringBuilder = new StringBuilder (input.Length);
			while (currentIndex < input.Length) {
				// HexUnescape advances currentIndex by 3 for a valid %XX and by 1 otherwise, so
				// the loop always progresses. "%2F" gives "/", and a '%' not followed by two hex
				// digits is copied as it is.
				stringBuilder.Append (Uri.HexUnescape (input, ref currentIndex));
			}

			return stringBuilder.ToString ();
		}
		#endregion

		#region internal static void AddSimpleElement (XmlNode parent, string name, string value)
		internal static void AddSimpleElement (XmlNode parent, string name, string value)
		{
			// Null or empty values write no element, so GetValueFromSimpleElement later reads them
			// back as an empty string.
			if (string.IsNullOrEmpty (value))
				return;

			XmlNode node = parent.OwnerDocument.CreateElement (name);
			node.InnerText = value;
			parent.AppendChild (node);
		}
		#endregion

		#region internal static void AddOrUpdateSimpleElement (XmlNode parent, string name, string value)
		internal static void AddOrUpdateSimpleElement (XmlNode parent, string name, string value)
		{
			if (string.IsNullOrEmpty (value))
				return;

			GetOrCreateXmlElement (parent, name).InnerText = value;
		}
		#endregion

		#region internal static XmlElement GetOrCreateXmlElement (XmlNode parent, string name)
		internal static XmlElement GetOrCreateXmlElement (XmlNode parent, string name)
		{
			// name is an XPath expression relative to parent, and only the first match is updated.
			// The cast throws InvalidCastException if the expression selects a node that is not an
			// element.
			XmlElement node = (XmlElement) parent.SelectSingleNode (name);

			if (node == null) {
				node = parent.OwnerDocument.CreateElement (name);
				parent.AppendChild (node);
			}

			return node;
		}
		#endregion

		#region Function AddSimpleElement - Many for One
		internal static void AddSimpleElement (XmlNode parent, string name, IEnumerable<string> vs)
		{
			if (vs == null)
				return; // Work-around for null reference exception

			XmlDocument xmlDoc = parent.OwnerDocument;
			foreach (string v in vs) {
				if (string.IsNullOrEmpty (v))
					continue;

				XmlNode node = xmlDoc.CreateElement (name);
				node.InnerText = v;
				parent.AppendChild (node);
			}
		}
		#endregion

		#region Function GetValueFromSimpleElement
		internal static string GetValueFromSimpleElement (XmlNode parent, string name)
		{
			XmlNode node = parent.SelectSingleNode (name);
			// A missing element and a whitespace-only one both give an empty string. This value is
			// trimmed, while GetValuesFromSimpleElement does not trim.
			return (node == null) ? string.Empty : node.InnerText.Trim ();
		}
		#endregion

		#region Function GetValuesFromSimpleElement
		internal static IList<string> GetValuesFromSimpleElement (XmlNode parent, string name)
		{
			XmlNodeList nodeList = parent.SelectNodes (name);
			IList<string> result = new List<string> ();
			if (nodeList != null) {
				foreach (XmlNode node in nodeList) {
					string s = node.InnerText;
					// Empty elements are skipped, matching the many-value AddSimpleElement, which
					// writes none for empty strings.
					if (string.IsNullOrEmpty (s))
						continue; // Skip if empty node

					result.Add (s);
				}
			}
			return result;
		}
		#endregion

		#region Function AddObjectElement
		internal static void AddObjectElement (XmlNode parent, object p)
		{
			if (parent == null || p == null)
				return;

			MemoryStream stream = new MemoryStream ();

			// XmlSerializer needs a public type with a parameterless constructor and throws
			// otherwise.
			XmlSerializer serializer = new XmlSerializer (p.GetType ());
			serializer.Serialize (stream, p);

			// The stream must be rewound before Load, or the document is read from the end and
			// fails.
			stream.Position = 0;
			XmlDocument returnValue = new XmlDocument ();
			returnValue.Load (stream);

			if (returnValue.DocumentElement != null) {
				// This drops the namespace declarations the serializer puts on the root element
				// before it is imported.
				returnValue.DocumentElement.Attributes.RemoveAll ();
				parent.AppendChild (parent.OwnerDocument.ImportNode (returnValue.DocumentElement, true));
			}

			stream.Close ();
		}
		#endregion

		#region internal static void ParseDateTime
		/// <summary>
		/// Sugar.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Never)]
		public static DateTime ParseDateTime (string v)
		{
			DateTime result;
			// Empty or unparseable input yields new DateTime(0), i.e. 1 January 0001, which
			// IsAGoodReleaseDate rejects. TryParse uses the current culture.
			return (string.IsNullOrEmpty (v) == false && DateTime.TryParse (v, out result))
				? result
				: new DateTime (0);
		}
		#endregion

		#region internal static bool IsAGoodReleaseDate (DateTime time)
		internal static bool IsAGoodReleaseDate (DateTime time)
		{
			// The year must be 2001 or later and the time strictly before now. Kind is not
			// checked, so a local time is compared as if it were UTC.
			return (time.Year > 2000 && time < DateTime.UtcNow);
		}
		#endregion

		#region internal static string CodeBaseToLocation (string codeBase)
		internal static string CodeBaseToLocation (string codeBase)
		{
			ArgumentValidation.CheckForEmptyString (codeBase, "CodeBase");
			try {
				Uri uri = new Uri (codeBase);
				return uri.LocalPath;
			} catch (Exception) { // Too many exceptions to catch, including Argument null, UriFormat exception...
				// Relative paths and other non-URI strings give an empty string instead of
				// throwing.
				return string.Empty;
			}
		}
		#endregion

		#region internal static string LocateFile (DirectoryInfo directory, string fileName)
		internal static string LocateFile (DirectoryInfo directory, string fileName)
		{
			ArgumentValidation.CheckForNullReference (directory, "directory");
			ArgumentValidation.CheckForEmptyString (fileName, "fileName");

			// fileName may contain wildcards. The first entry GetFiles returns is used, and its
			// order is not guaranteed.
			FileInfo[] fis = directory.GetFiles (fileName);
			foreach (FileInfo fi in fis) {
				return fi.FullName;
			}

			return string.Empty;
		}
		#endregion

		#region internal static bool IsModuleType (Type type)
		internal static bool IsModuleType (Type type) {
			try {
				// Interfaces count as abstract, so they are excluded as well as abstract classes.
				return (type.IsAbstract == false) && typeof (IModule).IsAssignableFrom (type);
			} catch (Exception) { // Argument exception?
				return false;
			}
		}
		#endregion

		#region internal static bool IsPluginType (Type type)
		internal static bool IsPluginType (Type type) {
			try {
				return (type.IsAbstract == false) && typeof (Plugin).IsAssignableFrom (type);
			} catch (Exception) { // Argument exception?
				return false;
			}
		}
		#endregion

		#region public static string GetAssemblyName (string assemblyQualifiedTypeName)
		/// <summary>
		/// Sugar.
		/// </summary>
		public static string GetAssemblyName (string assemblyQualifiedTypeName)
		{
			// N.B. Same code as in method GetTypeName and GetSimpleAssemblyName
			// --------------------------------------------------------------------
			if (string.IsNullOrEmpty (assemblyQualifiedTypeName))
				return string.Empty;

			string [] items = assemblyQualifiedTypeName.Split (new char [] { ',' } );
			if (items.Count () > 1)
				return items [1].Trim();

			return string.Empty;
		}
		#endregion

		#region public static string GetTypeName (string assemblyQualifiedTypeName)
		/// <summary>
		/// Sugar.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Never)]
		public static string GetTypeName (string assemblyQualifiedTypeName)
		{
			// N.B. Same code as in method GetAssemblyName and GetSimpleAssemblyName
			// --------------------------------------------------------------------
			if (string.IsNullOrEmpty (assemblyQualifiedTypeName))
				return string.Empty;

			string [] items = assemblyQualifiedTypeName.Split (new char [] { ',' });
			// Split always returns at least one element, so for non-empty input this is always
			// true and the text before the first comma is returned.
			if (items.Count () > 0)
				return items [0].Trim();

			return string.Empty;
		}
		#endregion

		#region internal static string GetSimpleAssemblyName (string fullAssemblyName)
		internal static string GetSimpleAssemblyName (string fullAssemblyName)
		{
			// N.B. Same code as in method GetAssemblyName and GetTypeName 
			// --------------------------------------------------------------------
			if (string.IsNullOrEmpty (fullAssemblyName))
				return string.Empty;

			string [] items = fullAssemblyName.Split (new char [] { ',' });
			if (items.Count () > 0)
				return items [0].Trim ();

			return string.Empty;
		}
		#endregion

		#endregion

		#region Internal static methods

		#region internal static T TagExceptionWithFailedModule<T> (T exception, Type moduleType) where T : Exception
		/// <summary>
		/// Marks an exception thrown for a particular module.
		/// </summary>
		/// <remarks>
		/// This method allows the framework to retain information about exceptions as they propagate up
		/// through the calling stack. This allows calling code, GUI code, in particular, to describe specific
		/// modules that meet error conditions.
		/// </remarks>
		/// <typeparam name="T">The type of exception to operate on.</typeparam>
		/// <param name="exception">The type of exception to mark with the failed module type.</param>
		/// <param name="moduleType">The type of module that threw the exception.</param>
		/// <param name="trustName"></param>
		/// <returns>exception</returns>
		internal static T TagExceptionWithFailedModule<T> (this T exception, Type moduleType, string trustName) where T : Exception
		{
			// trustName is not used. A null moduleType leaves the exception untagged.
			if (moduleType != null) {
				exception.Data [typeof (Type)] = moduleType;
			}
			return exception;
		}
		#endregion

		#region internal static bool IsTagWithFailedModule (Exception exception)
		/// <summary>
		/// Determines if an exception is marked as originating with a particular module.
		/// </summary>
		/// <param name="exception"></param>
		/// <returns>True if the module was marked as an originating point for the exception.</returns>
		internal static bool IsTagWithFailedModule (Exception exception)
		{
			// The value type is checked too, so a foreign entry under the same key does not count
			// as a tag.
			return (exception.Data.Contains (typeof (Type)) && exception.Data [typeof (Type)] is Type);
		}
		#endregion

		#region internal static Type GetFailedModule (Exception exception)
		/// <summary>
		/// Finds the Velroren.Ocean.Core.IModule implementation that marked the exception as tagged.
		/// </summary>
		/// <param name="exception">An exception possibly tagged with <see cref="Velroren.Ocean.Core.Internal.Util.TagExceptionWithFailedModule&lt;T&gt;">TagExceptionWithFailedModule</see>.</param>
		/// <returns><see cref="Type">Type</see> if the exception is tagged</returns>
		/// <exception cref="InvalidCastException">when the assembly didn't mark the exception with
		/// a valid failed module.</exception>
		internal static Type GetFailedModule (Exception exception)
		{
			// With no tag, or a value that is not a Type, this returns null.
			return exception.Data [typeof (Type)] as Type;
		}
		#endregion

		#region internal static void TryCatch (Action d, ref Collection<Exception> exceptions)
		internal static void TryCatch (Action d, ref Collection <Exception> exceptions)
		{
			try {
				d ();
			} catch (Exception ex) {
				// The collection is created lazily, so it stays null when nothing throws; callers
				// must allow for null.
				if (exceptions == null)
					exceptions = new Collection <Exception> ();
				exceptions.Add (ex);
			}

			return;
		}
		#endregion
		#endregion
	}
}
