using Newtonsoft.Json;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Controls;
using Velroren.Production.Ofm.Common.Models;

using OfmFont = Velroren.Production.Ofm.Common.Models.OfmFont;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// Calculated Variable Box
    /// </summary>
    public class CalculatedVariableTextBox : AnalysisProperty<CalculatedVariableTextBox>, IChartBox
    {
        /// <summary>
        /// X and Y start at 0, but X2, Y2 and the four percentage properties are not set here, so
        /// they hold whatever the base store returns for a value never set.
        /// </summary>
        public CalculatedVariableTextBox()
        {
            X = 0;
            Y = 0;
            Font = new OfmFont();
            IsVisible = true;
            // Alignment is kept as the enum member's name (here "Center") rather than the enum
            // value, so any later assignment must use a name that matches a
            // ChartHorizontalAlignment member.
            Alignment = ChartHorizontalAlignment.Center.ToString();
            // Ratio is height divided by width, so 0.5 makes a box half as tall as it is wide: a
            // width of 200 gives a height of 100.
            Ratio = 0.5;
        }

        /// <summary>
        /// Gets or sets the variable text.
        /// </summary>
        /// <value>
        /// The variable text.
        /// </value>
        public string VariableText
        {
            get => GetPropertyValue<string>(nameof(VariableText));
            set => SetPropertyValue<string>(value, nameof(VariableText));
        }

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        /// <value>
        /// The font.
        /// </value>
        public OfmFont Font
        {
            get => GetPropertyValue<OfmFont>(nameof(Font));
            set => SetPropertyValue<OfmFont>(value, nameof(Font));
        }


        /// <summary>
        /// Gets or sets the X value of the chart position.
        /// </summary>
        /// <value>
        /// The X position.
        /// </value>
        public double X { get => GetPropertyValue<double>(nameof(X)); set => SetPropertyValue<double>(value, nameof(X)); }

        /// <summary>
        /// Gets or sets the x2.
        /// X2 is x max value
        /// </summary>
        /// <value>
        /// The x2.
        /// </value>
        public double X2 { get => GetPropertyValue<double>(nameof(X2)); set => SetPropertyValue<double>(value, nameof(X2)); }

        /// <summary>
        /// Gets or sets the Y value of the chart point.
        /// </summary>
        /// <value>
        /// The Y value.
        /// </value>
        public double Y { get => GetPropertyValue<double>(nameof(Y)); set => SetPropertyValue<double>(value, nameof(Y)); }

        /// <summary>
        /// Gets or sets the y2.
        /// </summary>
        /// <value>
        /// The y2.
        /// </value>
        public double Y2 { get => GetPropertyValue<double>(nameof(Y2)); set => SetPropertyValue<double>(value, nameof(Y2)); }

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
        /// Gets or sets a value indicating whether this <see cref="CalculatedVariableTextBox"/> is visible.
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
        /// Registers text, font, position, visibility, alignment and ratio, each hidden from the
        /// properties pane and the ribbon. Unlike the image box, this box registers both the
        /// absolute X/Y corners and their percentages.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {

            typeBuilder.AddProperty(this, x => x.VariableText, nameof(VariableText))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Font, nameof(Font))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.X, nameof(X))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.X2, nameof(X2))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Y, nameof(Y))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Y2, nameof(Y2))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.PercentageX, nameof(PercentageX))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.PercentageY, nameof(PercentageY))
                 .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.PercentageX2, nameof(PercentageX2))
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
