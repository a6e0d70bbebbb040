/*
 * Holds a bar chart's settings as named values in the property store it inherits through OfmGraph.
 * Each getter and setter reads or writes one entry by a string key, and the class declares no
 * fields of its own. The constructor gives every property a default, including empty overlay lists
 * and a single Y axis. CreateOfmType registers the inherited properties first, then all twelve of
 * its own, each hidden from both the ribbon and the properties pane.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class OfmBarChart : OfmGraph
    {
        #region Constructor
        /// <summary>
        /// base() runs first, so any defaults the base sets are already in place before these
        /// assignments. Every property declared here gets an initial value, so none is left unset
        /// after construction.
        /// </summary>
        public OfmBarChart():base()
        {
            IsLegendVisible = true;
            XAxis = new OfmCategoryXAxis();
            // The Y axis list starts with exactly one axis, built from the name of the Bar chart
            // type. nameof yields the member name as text, so renaming that enum member changes
            // the string passed in.
            var barYAxis = new OfmYAxis(nameof(OfmCartesianChartType.Bar));
            YAxes = new OfmList<OfmYAxis>
            {
                barYAxis
            };
            // 90 lies inside the 0 to 100 percent range given on BarWidth.
            BarWidth = 90;
            Legend = new OfmLegend();
            // The four overlay lists start empty rather than null.
            TextBoxList = new OfmList<ChartTextBox>();
            ChartTableList = new OfmList<ChartTableBox>();
            CalculatedTextList = new OfmList<CalculatedVariableTextBox>();
            ImageList = new OfmList<ChartImageBox>();
            // SortBy holds the enum member's name as a string, so a sort choice is stored and
            // compared as text such as None, not as a BarChartSortType value.
            SortBy = nameof(BarChartSortType.None);
            SelectedCurveId = "";
            ShowEmptyBars = true;
        }

        #endregion

        #region Properties
        /// <summary>
        /// SortBy and SelectedCurveId use literal string keys, unlike the nameof keys further down.
        /// Renaming these two properties leaves their stored keys unchanged, while renaming a
        /// nameof-keyed property renames its key too.
        /// </summary>
        public string SortBy
        {
            get { return GetPropertyValue<string>(@"SortBy"); }
            set { SetPropertyValue<string>(value, @"SortBy"); }
        }
        public string SelectedCurveId
        {
            get { return GetPropertyValue<string>(@"SelectedCurveId"); }
            set { SetPropertyValue<string>(value, @"SelectedCurveId"); }
        }
        /// <summary>
        /// Gets or sets the width of the bars that represent the categories on the axis.
        /// </summary>
        /// <value>
        /// The width in percent. The value can range from 0.0 to 100.0.
        /// </value>
        public double BarWidth
        {
            get { return GetPropertyValue<double>(@"BarWidth"); }
            set { SetPropertyValue<double>(value, @"BarWidth"); }
        }

        /// <summary>
        /// List of Y-Axis Models
        /// </summary>
        public OfmList<OfmYAxis> YAxes
        {
            get { return GetPropertyValue<OfmList<OfmYAxis>>(@"YAxes"); }
            set { SetPropertyValue<OfmList<OfmYAxis>>(value, @"YAxes"); }
        }

        /// <summary>
        /// Model of X-Axis
        /// </summary>
        public OfmCategoryXAxis XAxis
        {
            get { return GetPropertyValue<OfmCategoryXAxis>(@"XAxis"); }
            set { SetPropertyValue<OfmCategoryXAxis>(value, @"XAxis"); }
        }
        /// <summary>
        /// Gets or sets the legend.
        /// </summary>
        public OfmLegend Legend
        {
            get { return GetPropertyValue<OfmLegend>("Legend"); }
            set { SetPropertyValue<OfmLegend>(value, "Legend"); }
        }
        /// <summary>
        /// Gets or sets textboxes list.
        /// </summary>
        /// <value>
        /// The text box list.
        /// </value>
        public OfmList<ChartTextBox> TextBoxList
        {
            get { return GetPropertyValue<OfmList<ChartTextBox>>(nameof(TextBoxList)); }
            set { SetPropertyValue<OfmList<ChartTextBox>>(value, nameof(TextBoxList)); }
        }
        public OfmList<ChartTableBox> ChartTableList
        {
            get { return GetPropertyValue<OfmList<ChartTableBox>>(nameof(ChartTableList)); }
            set { SetPropertyValue<OfmList<ChartTableBox>>(value, nameof(ChartTableList)); }

        }
        public OfmList<CalculatedVariableTextBox> CalculatedTextList
        {
            get { return GetPropertyValue<OfmList<CalculatedVariableTextBox>>(nameof(CalculatedTextList)); }
            set { SetPropertyValue<OfmList<CalculatedVariableTextBox>>(value, nameof(CalculatedTextList)); }

        }
        public OfmList<ChartImageBox> ImageList
        {
            get { return GetPropertyValue<OfmList<ChartImageBox>>(nameof(ImageList)); }
            set { SetPropertyValue<OfmList<ChartImageBox>>(value, nameof(ImageList)); }

        }
        public bool IsLegendVisible
        {
            get { return GetPropertyValue<bool>(nameof(IsLegendVisible)); }
            set { SetPropertyValue<bool>(value, nameof(IsLegendVisible)); }
        }
        public bool ShowEmptyBars
        {
            get { return GetPropertyValue<bool>(nameof(ShowEmptyBars)); }
            set { SetPropertyValue<bool>(value, nameof(ShowEmptyBars)); }
        }
        #endregion

        #region OFM
        /// <summary>
        /// The inherited properties are registered first, then these. Every property registered
        /// here is hidden from the ribbon and the properties pane, so none can be edited from those
        /// two places.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);
            // The name passed here is the same string that the property's getter and setter use as
            // their key.
            typeBuilder.AddProperty(this, x => x.TextBoxList, nameof(TextBoxList))
                      .SetShowInRibbon(false).SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.ChartTableList, nameof(ChartTableList))
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.CalculatedTextList, nameof(CalculatedTextList))
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.ImageList, nameof(ImageList))
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.IsLegendVisible, nameof(IsLegendVisible))
                       .SetShowInRibbon(false).SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.BarWidth, nameof(BarWidth))
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.SortBy, nameof(SortBy))
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);

            typeBuilder.AddProperty(this, x => x.SelectedCurveId, nameof(SelectedCurveId))
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);

            typeBuilder.AddProperty(this, x => x.Legend, nameof(Legend))
                       .SetShowInRibbon(false).SetShowInPropertiesPane(false);

            typeBuilder.AddProperty(this, x => x.YAxes, nameof(YAxes))
                       .SetShowInRibbon(false).SetShowInPropertiesPane(false);

            typeBuilder.AddProperty(this, x => x.XAxis, nameof(XAxis))
                       .SetShowInRibbon(false).SetShowInPropertiesPane(false);

            typeBuilder.AddProperty(this, x => x.ShowEmptyBars, nameof(ShowEmptyBars))
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);
        }
        #endregion
    }
}
