/*
 * Holds a chart line's display settings (visibility, color, thickness, custom thickness) through
 * the base class's GetPropertyValue and SetPropertyValue. The constructor sets defaults, and
 * CreateOfmType registers all four properties with the type builder for the properties pane and
 * ribbon.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class Line : AnalysisProperty<Line>
    {
        public bool IsVisible
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public OfmColor Color
        {
            get => GetPropertyValue<OfmColor>();
            set
            {
                // Compares the converted colors, so a new OfmColor with the same color as the
                // current one is not stored again; if either side is null, the value is always
                // set.
                if (value != null && Color != null && value.ToColor() == Color.ToColor()) return;
                SetPropertyValue(value);
            }
        }

        public int Thickness
        {
            get => GetPropertyValue<int>();
            set => SetPropertyValue(value);
        }

        public int CustomThickness
        {
            get => GetPropertyValue<int>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// The Color setter reads Color, so its null check matters here, before any color is
        /// stored. CustomThickness gets no default.
        /// </summary>
        public Line()
        {
            Color = new OfmColor(173, 216, 230);
            IsVisible = false;
            Thickness = 1;
        }

        /// <summary>
        /// Each property is registered the same way, with its own name as the key.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.IsVisible, nameof(IsVisible))
                .SetShowInPropertiesPane()
                .SetShowInRibbon();

            typeBuilder.AddProperty(this, x => x.Color, nameof(Color))
                .SetShowInPropertiesPane()
                .SetShowInRibbon();

            typeBuilder.AddProperty(this, x => x.Thickness, nameof(Thickness))
                .SetShowInPropertiesPane()
                .SetShowInRibbon();

            typeBuilder.AddProperty(this, x => x.CustomThickness, nameof(CustomThickness))
                .SetShowInPropertiesPane()
                .SetShowInRibbon();
        }
    }
}
