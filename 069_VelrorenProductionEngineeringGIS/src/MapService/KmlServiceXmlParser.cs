using System.Xml;
using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.GISNetwork.ViewModels;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Parses Xml representation of a KML map service into an object
    /// </summary>
    internal class KmlServiceXmlParser : MapServiceSettingsParserBase<IKmlServiceSettings>
    {
        public KmlServiceXmlParser(string xmlKey, XmlNode node) : base(node, new KmlServiceSettings(xmlKey)) { }

        public override IMapServiceSettings Parse()
        {
            ParseCommonProperties();

            return _serviceSettings;
        }
    }
}
