/*
 * Stores crosshair display settings as an analysis property: line color and thickness, visibility
 * flags for the crosshair and its legend, and the legend position. The Color setter skips
 * assignments that would not change the color. CreateOfmType registers all six properties by name.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Ofm.Common.Extensions;

    public class CrossHairModel : AnalysisProperty<CrossHairModel>
    {
        /// <summary>
        /// Starts from a (0, 0, 0) color, thickness 1, and both the crosshair and the legend
        /// hidden. LegendLocationX and LegendLocationY are left unset.
        /// </summary>
        public CrossHairModel()
        {
            this.Color = new OfmColor(0, 0, 0);
            this.Thickness = 1;
            this.IsVisible = false;
            this.IsLegendVisible = false;
        }

        public double Thickness
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        public bool IsVisible
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public bool IsLegendVisible
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public OfmColor Color
        {
            get => GetPropertyValue<OfmColor>();
            // Compares the colors after ToColor conversion, not the OfmColor references. Assigning
            // a new OfmColor(0, 0, 0) over the default therefore returns early without calling
            // SetPropertyValue. A null on either side always falls through to SetPropertyValue.
            set
            {
                if (value != null && this.Color != null && value.ToColor() == this.Color.ToColor())
                {
                    return;
                }
                SetPropertyValue<OfmColor>(value);
            }
        }

        public double LegendLocationX
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        public double LegendLocationY
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.Thickness, "Thickness").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsVisible, "IsVisible").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsLegendVisible, "IsLegendVisible").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Color, "Color").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LegendLocationX, "LegendLocationX").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LegendLocationY, "LegendLocationY").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
