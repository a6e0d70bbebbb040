using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

#pragma warning disable 1591
#pragma warning disable 1572

namespace Velroren.Ocean.Core
{
    using System;
    using System.Xml;

    /// <summary>
    /// A class that represents a file.
    /// </summary>
    [XmlType("File")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PluginFile
    {
        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>The path.</value>
        [XmlAttribute("Path")]
        public String Path { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlAttribute("Name")]
        public String Name { get; set; }
    }
}
