/*
 * Holds the settings for a box that implements IChartBox: a list of label items, two pairs of
 * percentage coordinates, a visibility flag, alignment text, a ratio and a font. Every property
 * reads and writes through the base class's GetPropertyValue and SetPropertyValue instead of
 * backing fields, so the constructor's defaults go through that same path. CreateOfmType registers
 * all nine properties with the type builder and flags each one for the properties pane and the
 * ribbon.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Controls;
using Velroren.Production.Ofm.Common.Models;

using OfmFont = Velroren.Production.Ofm.Common.Models.OfmFont;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class ChartTableBox : AnalysisProperty<ChartTableBox>, IChartBox
    {
        /// <summary>
        /// Seeds defaults through the property setters: position 0,0, an empty item list, a font of
        /// size 18, visible, "Center" alignment and a ratio of 1. PercentageX2 and PercentageY2 are
        /// left unassigned here.
        /// </summary>
        public ChartTableBox()
        {
            PercentageX = 0;
            PercentageY = 0;
            Items = new OfmList<CustomLabelItem>();
            Font = new OfmFont { Size = 18 };
            IsVisible = true;
            Alignment = "Center";
            Ratio = 1;
        }

        public OfmList<CustomLabelItem> Items
        {
            get => GetPropertyValue<OfmList<CustomLabelItem>>();
            set => SetPropertyValue(value);
        }
        public double PercentageX
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        public double PercentageX2
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        public double PercentageY
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        public double PercentageY2
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        public bool IsVisible
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);

        }
        /// <summary>
        /// Held as free text; the constructor sets "Center", and nothing in this class checks it
        /// against other values.
        /// </summary>
        public string Alignment
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);

        }
        public double Ratio
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        public OfmFont Font
        {
            get => GetPropertyValue<OfmFont>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Registers the same nine properties declared above. A property that is declared but left
        /// out of this list is never passed to the type builder, so it gets neither the pane flag
        /// nor the ribbon flag.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.Items).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.PercentageX).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.PercentageX2).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.PercentageY).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.PercentageY2).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.IsVisible).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.Alignment).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.Font).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.Ratio).SetShowInPropertiesPane().SetShowInRibbon();
        }
    }
}
