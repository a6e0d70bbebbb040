/*
 * Writes KML service settings to XML. UpdateAttributes adds nothing, because KML settings have no
 * properties beyond those shared with the other map services.
 */
using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.GISNetwork.ViewModels;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Serializes MapService setting for a KML service.
    /// </summary>
    internal class KmlServiceXmlWriter : MapServiceSettingsWriterBase<KmlServiceSettings>
    {
        public KmlServiceXmlWriter(KmlServiceSettings mapServiceSettings) : base(mapServiceSettings) { }


        protected override void UpdateAttributes()
        {
        }

    }
}
