using System.Windows;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// How far, in screen pixels, the user dragged the symbol or label of one entity away from its
    /// place on the map. Saved with the layer, one entry a name.
    /// </summary>
    public class GeoPointOffset : AnalysisProperty<GeoPointOffset>
    {
        public GeoPointOffset()
        {
        }

        public GeoPointOffset(string entityName)
        {
            EntityName = entityName;
        }

        public string EntityName
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public double OffsetX
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        public double OffsetY
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// The offset as one point; it is stored as OffsetX and OffsetY.
        /// </summary>
        public Point Offset
        {
            get => new Point(OffsetX, OffsetY);
            set
            {
                OffsetX = value.X;
                OffsetY = value.Y;
            }
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.EntityName, "EntityName").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.OffsetX, "OffsetX").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.OffsetY, "OffsetY").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
