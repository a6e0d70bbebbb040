/*
 * Keeps the text, font, position, visibility, alignment and ratio settings of a chart text box as
 * named entries in the AnalysisProperty base store, and registers them with the OfmTypeBuilder.
 * Each accessor reads and writes its value through a string key. CreateOfmType registers the same
 * thirteen properties under their nameof names, all hidden from the properties pane and the
 * ribbon. The constructor gives defaults to six of them and leaves the rest unset.
 */
using System.Linq.Expressions;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Controls;

using OfmFont = Velroren.Production.Ofm.Common.Models.OfmFont;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class ChartTextBox : AnalysisProperty<ChartTextBox>, IChartBox
    {
        /// <summary>
        /// Sets defaults for X, Y, Font, IsVisible, Alignment and Ratio through the property
        /// setters. Text, X2, Y2 and the four percentage values are not assigned here, so they
        /// return whatever the base store yields for a key that was never set.
        /// </summary>
        public ChartTextBox()
        {
            X = 0;
            Y = 0;
            // Font starts as a new OfmFont instance instead of being left unset.
            Font = new OfmFont();
            IsVisible = true;
            Alignment = "Center";
            Ratio = 0.5;
        }
        /// <summary>
        /// Each accessor uses a string literal equal to the property's name, which must match the
        /// nameof key used in CreateOfmType. Renaming a property changes the nameof key but not the
        /// literal.
        /// </summary>
        public string Text
        {
            get { return GetPropertyValue<string>("Text"); }
            set { SetPropertyValue(value, "Text"); }
        }
        public OfmFont Font
        {
            get { return GetPropertyValue<OfmFont>("Font"); }
            set { SetPropertyValue(value, "Font"); }
        }
        public double X
        {
            get { return GetPropertyValue<double>("X"); }
            set { SetPropertyValue(value, "X"); }
        }
        public double X2
        {
            get { return GetPropertyValue<double>("X2"); }
            set { SetPropertyValue(value, "X2"); }
        }
        public double Y
        {
            get { return GetPropertyValue<double>("Y"); }
            set { SetPropertyValue(value, "Y"); }
        }
        public double Y2
        {
            get { return GetPropertyValue<double>("Y2"); }
            set { SetPropertyValue(value, "Y2"); }
        }
        /// <summary>
        /// The four percentage values are stored apart from X, X2, Y and Y2, and nothing in this
        /// class derives one set from the other.
        /// </summary>
        public double PercentageX
        {
            get { return GetPropertyValue<double>("PercentageX"); }
            set { SetPropertyValue(value, "PercentageX"); }
        }
        public double PercentageX2
        {
            get { return GetPropertyValue<double>("PercentageX2"); }
            set { SetPropertyValue(value, "PercentageX2"); }
        }
        public double PercentageY
        {
            get { return GetPropertyValue<double>("PercentageY"); }
            set { SetPropertyValue(value, "PercentageY"); }
        }
        public double PercentageY2
        {
            get { return GetPropertyValue<double>("PercentageY2"); }
            set { SetPropertyValue(value, "PercentageY2"); }
        }
        public bool IsVisible
        {
            get { return GetPropertyValue<bool>("IsVisible"); }
            set { SetPropertyValue(value, "IsVisible"); }
        }
        public string Alignment
        {
            get { return GetPropertyValue<string>("Alignment"); }
            set { SetPropertyValue(value, "Alignment"); }
        }
        public double Ratio
        {
            get { return GetPropertyValue<double>("Ratio"); }
            set { SetPropertyValue(value, "Ratio"); }
        }

        /// <summary>
        /// Registers each property with its accessor expression and its nameof key. Every property
        /// is marked hidden from both the properties pane and the ribbon, so none is offered for
        /// direct editing in either place.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.Text, nameof(Text)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Font, nameof(Font)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.X, nameof(X)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.X2, nameof(X2)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Y, nameof(Y)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Y2, nameof(Y2)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PercentageX, nameof(PercentageX)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PercentageY, nameof(PercentageY)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PercentageX2, nameof(PercentageX2)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PercentageY2, nameof(PercentageY2)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsVisible, nameof(IsVisible)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Alignment, nameof(Alignment)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Ratio, nameof(Ratio)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
