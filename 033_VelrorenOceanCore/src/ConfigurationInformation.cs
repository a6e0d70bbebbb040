/*
 * Maps the root configuration element of an XML configuration document, exposing its runtime
 * section.
 */
namespace Velroren.Ocean.Core
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlRoot("configuration")]
    public class ConfigurationInformation
    {
        [XmlElement("runtime")]
        public RuntimeInformation Runtime { get; set; }
    }
}
