using Newtonsoft.Json;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Controls;
using Velroren.Production.Ofm.Common.Models;

using OfmFont = Velroren.Production.Ofm.Common.Models.OfmFont;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// Image Box
    /// </summary>
    public class ChartImageBox : AnalysisProperty<ChartImageBox>, IChartBox
    {
        /// <summary>
        /// Only PercentageX and PercentageY are reset here; PercentageX2 and PercentageY2 keep the
        /// base store's value for one never set.
        /// </summary>
        public ChartImageBox()
        {
            PercentageX = 0;
            PercentageY = 0;
            Image = new OfmImage();
            Font = new OfmFont();
            IsVisible = true;
            Alignment = ChartHorizontalAlignment.Center.ToString();
            // A ratio of 1 keeps the box square: a width of 150 gives a height of 150.
            Ratio = 1;
        }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public OfmImage Image
        {
            get => GetPropertyValue<OfmImage>(nameof(Image));
            set => SetPropertyValue<OfmImage>(value, nameof(Image));
        }


        /// <summary>
        /// Gets or sets the percentage of the actual x coordinate point.
        /// </summary>
        /// <value>
        /// The X.
        /// </value>
        public double PercentageX { get => GetPropertyValue<double>(nameof(PercentageX)); set => SetPropertyValue<double>(value, nameof(PercentageX)); }

        /// <summary>
        /// Gets or sets the X2 percentage
        /// </summary>
        /// <value>
        /// The X2.
        /// </value>
        public double PercentageX2 { get => GetPropertyValue<double>(nameof(PercentageX2)); set => SetPropertyValue<double>(value, nameof(PercentageX2)); }

        /// <summary>
        /// Gets or sets the percentage of the actual Y coordinate point.
        /// </summary>
        /// <value>
        /// The Y.
        /// </value>
        public double PercentageY { get => GetPropertyValue<double>(nameof(PercentageY)); set => SetPropertyValue<double>(value, nameof(PercentageY)); }

        /// <summary>
        /// Gets or sets the Y2 percentage
        /// </summary>
        /// <value>
        /// The Y2.
        /// </value>
        public double PercentageY2 { get => GetPropertyValue<double>(nameof(PercentageY2)); set => SetPropertyValue<double>(value, nameof(PercentageY2)); }
        /// <summary>
        /// Font is a get-only auto-property assigned once in the constructor. It is not kept in the
        /// base value store and is not registered in CreateOfmType.
        /// </summary>
        public OfmFont Font { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ChartImageBox"/> is visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsVisible { get => GetPropertyValue<bool>(nameof(IsVisible)); set => SetPropertyValue<bool>(value, nameof(IsVisible)); }

        public string Alignment
        {
            get => GetPropertyValue<string>(nameof(Alignment));
            set => SetPropertyValue<string>(value, nameof(Alignment));
        }

        /// <summary>
        /// Gets or sets the ratio of image height/width
        /// </summary>
        /// <value>
        /// The ratio.
        /// </value>
        public double Ratio { get => GetPropertyValue<double>(nameof(Ratio)); set => SetPropertyValue<double>(value, nameof(Ratio)); }

        /// <summary>
        /// Registers the image, the four percentage corners, visibility, alignment and ratio, each
        /// hidden from the properties pane and the ribbon. This box has no absolute X/Y values, so
        /// its position exists only as percentages.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {

            typeBuilder.AddProperty(this, x => x.Image, nameof(Image))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.PercentageX, nameof(PercentageX))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.PercentageX2, nameof(PercentageX2))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);


            typeBuilder.AddProperty(this, x => x.PercentageY, nameof(PercentageY))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.PercentageY2, nameof(PercentageY2))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.IsVisible, nameof(IsVisible))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Alignment, nameof(Alignment))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Ratio, nameof(Ratio))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

        }
    }
}
