/*
 * Series model for the bounded geographic layer, adding a list of area container models to the
 * settings inherited from GeoSeriesModel.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    using Api.PlugIn;
    using Common;
    using Charts.Common.Models;
    using Common.Models;

    public class GeoBoundedSeriesModel : GeoSeriesModel
    {
        public override GeoLayer Layer => GeoLayer.Bounded;

        /// <summary>
        /// Starts visible with opacity 1, labels shown and an empty area container list.
        /// </summary>
        public GeoBoundedSeriesModel()
        {
            IsVisible = true;
            Opacity = 1;
            AreaContainers = new OfmList<AreaContainerModel>();
            ShowLabels = true;
        }

        public OfmList<AreaContainerModel> AreaContainers
        {
            get => GetPropertyValue<OfmList<AreaContainerModel>>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // The base registration runs first, and AreaContainers is then added to it.
            base.CreateOfmType(typeBuilder);
            typeBuilder.AddProperty(this, x => x.AreaContainers, "AreaContainers").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
