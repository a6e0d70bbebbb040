// Written for this build: the first commit uses this model of the map's coordinate-grid layer but
// no part holds it. Only the members that its callers use.
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// Settings of the coordinate (scale) grid layer: the style of its lines and the font of its
    /// coordinate labels.
    /// </summary>
    public class GeoScaleSeriesModel : GeoSeriesModel
    {
        public GeoScaleSeriesModel()
        {
            IsVisible = true;
            IsDefaultGridStyle = true;
            LineType = new OfmCompoundValue<string> { DefaultValue = "Solid", CustomValue = "Solid", IsDefaultValue = true };
            LineThickness = new OfmCompoundValue<int> { DefaultValue = 1, CustomValue = 1, IsDefaultValue = true };
            LineColor = new OfmCompoundColor { DefaultColor = Colors.Gray.ToOfmColor(), CustomColor = Colors.Gray.ToOfmColor() };
            FontTextBox = new OfmTextBox();
        }

        public override GeoLayer Layer => GeoLayer.Coordinate;

        public bool IsDefaultGridStyle
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public OfmCompoundValue<string> LineType
        {
            get => GetPropertyValue<OfmCompoundValue<string>>();
            set => SetPropertyValue(value);
        }

        public OfmCompoundValue<int> LineThickness
        {
            get => GetPropertyValue<OfmCompoundValue<int>>();
            set => SetPropertyValue(value);
        }

        public OfmCompoundColor LineColor
        {
            get => GetPropertyValue<OfmCompoundColor>();
            set => SetPropertyValue(value);
        }

        /// <summary>The font of the coordinate labels.</summary>
        public OfmTextBox FontTextBox
        {
            get => GetPropertyValue<OfmTextBox>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);
            typeBuilder.AddProperty(this, x => x.IsDefaultGridStyle, nameof(IsDefaultGridStyle), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LineType, nameof(LineType), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LineThickness, nameof(LineThickness), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LineColor, nameof(LineColor), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FontTextBox, nameof(FontTextBox), null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
