// Written for this build: the first commit's WMS layers keep their extent in this class but no part
// holds it. Made as WmsBoundingBox is.
using System.Linq;
using System.Xml.Linq;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Mapping.Wms
{
    /// <summary>
    /// A WMS layer's extent in longitude and latitude (its EX_GeographicBoundingBox element).
    /// </summary>
    public class GeographicBoundingBox : AnalysisProperty<GeographicBoundingBox>
    {
        public GeographicBoundingBox()
        {
        }

        /// <summary>Reads the four bounds of the element; none when there is no element.</summary>
        public GeographicBoundingBox(XElement element)
        {
            if (element == null)
            {
                return;
            }

            WestBoundLongitude = Bound(element, "westBoundLongitude");
            EastBoundLongitude = Bound(element, "eastBoundLongitude");
            SouthBoundLatitude = Bound(element, "southBoundLatitude");
            NorthBoundLatitude = Bound(element, "northBoundLatitude");
        }

        public double WestBoundLongitude
        {
            get => GetPropertyValue<double>(nameof(WestBoundLongitude));
            set => SetPropertyValue(value, nameof(WestBoundLongitude));
        }

        public double EastBoundLongitude
        {
            get => GetPropertyValue<double>(nameof(EastBoundLongitude));
            set => SetPropertyValue(value, nameof(EastBoundLongitude));
        }

        public double SouthBoundLatitude
        {
            get => GetPropertyValue<double>(nameof(SouthBoundLatitude));
            set => SetPropertyValue(value, nameof(SouthBoundLatitude));
        }

        public double NorthBoundLatitude
        {
            get => GetPropertyValue<double>(nameof(NorthBoundLatitude));
            set => SetPropertyValue(value, nameof(NorthBoundLatitude));
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.WestBoundLongitude, nameof(WestBoundLongitude)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.EastBoundLongitude, nameof(EastBoundLongitude)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SouthBoundLatitude, nameof(SouthBoundLatitude)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.NorthBoundLatitude, nameof(NorthBoundLatitude)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        private static double Bound(XElement element, string name)
        {
            var value = element.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
            return double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var bound) ? bound : double.NaN;
        }
    }
}
