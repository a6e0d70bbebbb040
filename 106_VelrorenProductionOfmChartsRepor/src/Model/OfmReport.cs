// Written for this build: the report analysis saves this model (ReportAnalysis.Report), but no part
// of the first commit holds it. Only the members its callers use.
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.Report.Model
{
    /// <summary>
    /// A report: its grid settings (OfmGrid), the variable groups whose columns it shows, the date
    /// column that keys its rows, titles, legend, highlighting and cell formats. Every property is
    /// registered hidden; the report's own editor and inspector edit them.
    /// </summary>
    public class OfmReport : OfmGrid
    {
        public OfmReport()
        {
            // One empty group, which the editor shows as the place to add the first variable.
            VariableGroupList = new OfmList<OfmVariableGroup> { new OfmVariableGroup() };
            DateColumn = new OfmGridColumnBase { Name = "Date", LabelText = "Date", KeyType = KeyType.Date, ValueType = ValueType.Date };
            ConditionalData = new ConditionalData();
            FilterStyle = FilterStyle.Highlight;
            OfmDateFormatString = "System Date";
            Legend = new OfmLegend { IsLegendVisible = false };
            TitleBoxList = new OfmList<ChartTextBox> { new ChartTextBox { IsVisible = false } };
            SubTitleBoxList = new OfmList<ChartTextBox> { new ChartTextBox { IsVisible = false } };
        }

        public OfmList<OfmVariableGroup> VariableGroupList
        {
            get => GetPropertyValue<OfmList<OfmVariableGroup>>();
            set => SetPropertyValue(value);
        }

        /// <summary>The key column: one row per date.</summary>
        public OfmGridColumnBase DateColumn
        {
            get => GetPropertyValue<OfmGridColumnBase>();
            set => SetPropertyValue(value);
        }

        public ConditionalData ConditionalData
        {
            get => GetPropertyValue<ConditionalData>();
            set => SetPropertyValue(value);
        }

        public FilterStyle FilterStyle
        {
            get => GetPropertyValue<FilterStyle>();
            set => SetPropertyValue(value);
        }

        /// <summary>The description of an OfmDateFormat, or a custom .NET date pattern.</summary>
        public string OfmDateFormatString
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public bool NullAsAsterisk
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public bool NegValueRed
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public bool IsFilterRecordVisible
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public OfmLegend Legend
        {
            get => GetPropertyValue<OfmLegend>();
            set => SetPropertyValue(value);
        }

        public OfmList<ChartTextBox> TitleBoxList
        {
            get => GetPropertyValue<OfmList<ChartTextBox>>();
            set => SetPropertyValue(value);
        }

        public OfmList<ChartTextBox> SubTitleBoxList
        {
            get => GetPropertyValue<OfmList<ChartTextBox>>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);
            typeBuilder.AddProperty(this, x => x.VariableGroupList, nameof(VariableGroupList)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DateColumn, nameof(DateColumn)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ConditionalData, nameof(ConditionalData)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FilterStyle, nameof(FilterStyle)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.OfmDateFormatString, nameof(OfmDateFormatString)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.NullAsAsterisk, nameof(NullAsAsterisk)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.NegValueRed, nameof(NegValueRed)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsFilterRecordVisible, nameof(IsFilterRecordVisible)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Legend, nameof(Legend)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.TitleBoxList, nameof(TitleBoxList)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SubTitleBoxList, nameof(SubTitleBoxList)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
