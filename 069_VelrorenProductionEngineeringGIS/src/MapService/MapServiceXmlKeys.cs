/*
 * Names of the settings section, keys and XML attributes used by the map service parsers, the
 * writers and the settings store.
 */
namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Xml keys of the map service settings.
    /// </summary>
#pragma warning disable CS1591
    internal class MapServiceXmlKeys
    {
        /// <summary>
        /// The section in which the store reads, writes and deletes every map service entry.
        /// </summary>
        public const string Section = "GeographicalNetworkOptions";

        public const string Class = "Class";
        public const string CrsId = "CrsId";
        public const string Name = "Name";
        /// <summary>
        /// Compared case-insensitively with the start of each stored value; entries that match are
        /// skipped when services are listed.
        /// </summary>
        public const string EOD = "EndOfMapServices";
        public const string Extent = "Extent";
        public const string Family = "Family";
        public const string Format = "Format";
        public const string Id = "Id";
        public const string Layer = "Layer";
        public const string Layers = "Layers";
        public const string Map = "Map";
        /// <summary>
        /// Required key prefix: default keys are MapServices_&lt;guid&gt;, and the store ignores
        /// keys that do not start with it.
        /// </summary>
        public const string MAPSERVICES = "MapServices";
        /// <summary>
        /// Holds base64 DPAPI ciphertext when Entropy is present; otherwise it holds the password
        /// as written.
        /// </summary>
        public const string PassConstant = "Password";
        /// <summary>
        /// The base64 form of the 20 random bytes used as DPAPI entropy.
        /// </summary>
        public const string Entropy = "Entropy";
        public const string SettingsVersion = "SettingsVersion";
        public const string SourceId = "SourceId";
        public const string Styles = "Styles";
        public const string Token = "Token";
        public const string Transparentbg = "Transparentbg";
        public const string Type = "Type";
        public const string Url = "Url";
        public const string User = "User";
        public const string Version = "Version";
        public const string BackgroundColor = "BackgroundColor";
        public const string LabelColor = "LabelColor";
        public const string AnnotationBackgroundColor = "AnnotationBackgroundColor";
        public const string CommentBorderColor = "CommentBorderColor";
    }
#pragma warning restore CS1591
}
