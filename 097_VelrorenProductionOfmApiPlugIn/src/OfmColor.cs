/*
 * An ARGB colour for analyses whose channels are read and written through GetPropertyValue and
 * SetPropertyValue by name, and registered for display when the base class builds the ofm type.
 */
namespace Velroren.Production.Ofm.Api.PlugIn
{
    using System.Windows.Media;

    public class OfmColor : AnalysisProperty<OfmColor>
    {
        public int A
        {
            // The key "A" matches the name passed to AddProperty below; each channel uses its own
            // letter the same way.
            get { return this.GetPropertyValue<int>("A"); }
            set { this.SetPropertyValue<int>(value, "A"); }
        }

        public int R
        {
            get { return this.GetPropertyValue<int>("R"); }
            set { this.SetPropertyValue<int>(value, "R"); }
        }

        public int G
        {
            get { return this.GetPropertyValue<int>("G"); }
            set { this.SetPropertyValue<int>(value, "G"); }
        }

        public int B
        {
            get { return this.GetPropertyValue<int>("B"); }
            set { this.SetPropertyValue<int>(value, "B"); }
        }


        /// <summary>
        /// Defaults to opaque black: colour channels 0 and alpha 255.
        /// </summary>
        public OfmColor()
        {
            R = G = B = 0;
            A = 255;
        }

        /// <summary>
        /// Chains with alpha 255, so (10, 20, 30) gives A=255, R=10, G=20, B=30; values are stored
        /// as given, with no range check.
        /// </summary>
        public OfmColor(int r, int g, int b)
            : this(255, r, g, b)
        {
        }

        public OfmColor(int a, int r, int g, int b)
        {
            this.A = a;
            this.R = r;
            this.G = g;
            this.B = b;
        }

        /// <summary>
        /// Puts all four channels on the Color tab's ARGB panel, shown in the properties pane; the
        /// caller then marks them unchangeable.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, (x => x.A), "A")
                .SetShowInPropertiesPane(true)
                .SetTab("Color")
                .SetPanel("ARGB")
                .SetTooltip("A");

            typeBuilder.AddProperty(this, (x => x.R), "R")
                .SetShowInPropertiesPane(true)
                .SetTab("Color")
                .SetPanel("ARGB")
                .SetTooltip("R");

            typeBuilder.AddProperty(this, (x => x.G), "G")
                .SetShowInPropertiesPane(true)
                .SetTab("Color")
                .SetPanel("ARGB")
                .SetTooltip("G");

            typeBuilder.AddProperty(this, (x => x.B), "B")
                .SetShowInPropertiesPane(true)
                .SetTab("Color")
                .SetPanel("ARGB")
                .SetTooltip("B");
        }
    }
}
