/*
 * Represents a plug-in by a text id and an optional Version, and converts it to and from a string
 * made of "://", the escaped id, and, when a version is present, "/" plus the version. The string
 * constructor and ReadXml both go through Parse, while ToString and WriteXml write that same form.
 * Equality and hashing compare id and version together, and two null versions count as equal.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Velroren.Ocean.Core.Internal;
namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Plug-In identifier.
    /// </summary>
    [Serializable]
    public sealed class PluginIdentifier : IEquatable<PluginIdentifier>, IXmlSerializable
    {
        private const string unknownType = "unknown";
        private const string begin = "://";
        private const string split = "/";

        private string _id;
        private Version _version;

        /// <summary>
        /// Leaves both fields null until ReadXml fills them.
        /// </summary>
        private PluginIdentifier()
        {
        }

        public PluginIdentifier(string id, Version version)
        {
            // Only the id is validated, so the version may be null.
            ArgumentValidation.CheckForEmptyString(id, "id");
            this._id = id;
            this._version = version;
        }

        public PluginIdentifier(string pluginId)
        {
            ArgumentValidation.CheckForNullReference(pluginId, "pluginId"); 
            Parse(pluginId, out this._id, out this._version);
        }

        internal PluginIdentifier(ModuleReference module)
        {
            ArgumentValidation.CheckForNullReference(module, "module");
            // The id is the type-name part of the module's assembly-qualified type name, and the
            // version comes from the module's assembly name.
            this._id = Internal.Util.GetTypeName(module.AssemblyQualifiedTypeName);
            this._version = module.ModuleAssemblyName.Version;
        }

        public string Id
        {
            get { return this._id; }
        }

        public string VersionString
        {
            get { return this.Version != null ? this.Version.ToString() : String.Empty; }
        }

        public Version Version
        {
            get { return this._version; }
        }

        /// <summary>
        /// Generate a unique string that can passed as a plugin-identifier as parameter in functions.
        /// </summary>
        public override string ToString()
        {
            // With id "abc" and version 1.2 this gives "://abc/1.2", if escaping leaves "abc" as
            // it is. With no version, the null concatenates as empty and gives "://abc".
            return begin + Internal.Util.Escape(this.Id) + (this.Version != null ? split + this.VersionString : null);
        }

        private static void AssertFormat(bool assertion)
        {
            if (!assertion)
                throw new PluginIdentifierFormatException(Resources.PMNotAProperlyFormattedPluginId);
        }

        private static void Parse(String pluginId, out string id, out Version version)
        {
			// The input must be at least five characters long, which is "://" plus two more.
			AssertFormat(pluginId.Length > ":///".Length);
			int idBegin; 
			// The marker may appear anywhere, and any text before it is ignored.
			AssertFormat((idBegin = pluginId.IndexOf(PluginIdentifier.begin, 0, StringComparison.Ordinal)) >= 0);
			idBegin += PluginIdentifier.begin.Length;
			int idEnd;
			
			// Only a slash at least one character past the id start counts as the version
			// separator. For "://abc/1.2", idBegin is 3 and idEnd is 6, which gives id "abc" and
			// version "1.2". A slash right at idBegin falls through to the else branch and stays
			// in the id.
			if ((idEnd = pluginId.IndexOf(PluginIdentifier.split, idBegin, StringComparison.Ordinal)) > idBegin)
			{
				id = Internal.Util.Unescape(pluginId.Substring(idBegin, idEnd - idBegin));
				try
				{
					version = new Version(pluginId.Substring(idEnd + 1));
				}
				catch (Exception exception)
				{
					// Any failure from Version, such as empty text, non-numeric parts or a single
					// component, is rewrapped so callers only see this format exception.
					throw new PluginIdentifierFormatException(Resources.PMNotAProperlyFormattedPluginId, exception);
				}
			}
			else
			{
				id = Internal.Util.Unescape(pluginId.Substring(idBegin));
				version = null;
			}
        }

        #region IXmlSerializable Members

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Parses the element's text content, then consumes the end tag. WriteXml writes that
            // same text with no child elements.
            Parse(reader.ReadString(), out this._id, out this._version);
            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteString( this.ToString() );
        }

        #endregion

        /// <summary>
        /// A shared identifier whose id is "unknown" and whose version is null.
        /// </summary>
        internal static PluginIdentifier Unknown = new PluginIdentifier(PluginIdentifier.unknownType, null);

        #region Equals support
        public static bool operator ==(PluginIdentifier lhs, PluginIdentifier rhs)
        {
            // equal if they are the same object or both are null
            if (ReferenceEquals(lhs, rhs))
                return true;

            // at this point if either is null they must be different
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
                return false;

            // now we know they aren't both null so they are equal if ids and versions are equal
            return (lhs.Id == rhs.Id && lhs.Version == rhs.Version);
        }

        public static bool operator !=(PluginIdentifier lhs, PluginIdentifier rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            return (obj is PluginIdentifier) && (this == (PluginIdentifier) obj);
        }

        public bool Equals(PluginIdentifier other)
        {
            return (this == other);
        }

        public override int GetHashCode()
        {
            // A null version adds 0, which matches operator ==, where two null versions are equal.
            return Id.GetHashCode() ^ (Version != null ? Version.GetHashCode() : 0);
        }
        #endregion

    }
}
