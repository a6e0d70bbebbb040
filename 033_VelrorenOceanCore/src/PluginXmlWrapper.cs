/*
 * Root InstalledPlugins element for XmlSerializer; each Plugin child element becomes one
 * PluginRuntimeInformation in the array.
 */
namespace Velroren.Ocean.Core
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlRoot("InstalledPlugins")]
    public class PluginXmlWrapper
    {
        [XmlElement("Plugin")]
        public PluginRuntimeInformation[] InstalledPlugins { get; set; }
    }
}
