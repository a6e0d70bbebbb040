/*
 * Describes the map-server layer of a map: the list of known MapServer entries and the id of the
 * selected one. It starts with an empty list and an empty id. Both are registered with the Ofm
 * type system after the base properties and kept out of the properties pane and ribbon.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Mapping.Wms;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class GeoMapSeriesModel : GeoSeriesModel
    {
        public override GeoLayer Layer => GeoLayer.MapServer;

        public GeoMapSeriesModel()
        {
            // An empty string rather than null is the "nothing selected" state.
            SelectedServerId = string.Empty;
            MapServers = new OfmList<MapServer>();
        }

        public OfmList<MapServer> MapServers
        {
            get => GetPropertyValue<OfmList<MapServer>>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Holds an id string that refers to one of the entries in MapServers.
        /// </summary>
        public string SelectedServerId
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);

            typeBuilder
                .AddProperty(this, x => x.SelectedServerId, nameof(SelectedServerId), null)
                .SetShowInPropertiesPane(false).SetShowInRibbon(false);

            // Registered after SelectedServerId, in the same hidden way.
            typeBuilder
                .AddProperty(this, x => x.MapServers, nameof(MapServers), null)
            .SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
