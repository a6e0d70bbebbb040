// Written for this build: the report analysis shows this view (ReportAnalysis.CreateView), but the
// first commit holds neither its markup nor its code.
using Infragistics.Windows.DataPresenter;
using Velroren.Production.Ofm.Charts.Report.Utility;
using Velroren.Production.Ofm.Charts.Report.ViewModel;

namespace Velroren.Production.Ofm.Charts.Report.Views
{
    /// <summary>
    /// The report grid under its titles, with the editor beside it in edit mode. The grid's fields
    /// are laid out again whenever the report's columns change.
    /// </summary>
    public partial class ReportView
    {
        public ReportView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The date field (whose Tag is the report, so the inspector shows the report's date
        /// options for it), then one field per report column; with the report summary on, numeric
        /// columns get their average, minimum and count.
        /// </summary>
        public void RebuildFields(ReportViewModel viewModel)
        {
            var layout = new FieldLayout();
            layout.Fields.Add(new DateTimeField { Name = "Date", Label = "Date", Tag = viewModel });
            var builder = viewModel.ReportTable.ColumnBuilder;
            for (var index = 0; index < builder.ReportColumns.Count; index++)
            {
                var field = builder.ReportColumns[index].AddField(builder.ColumnList[index]);
                layout.Fields.Add(field);
                if (viewModel.ShowReportSummary && field is NumericField && builder.ColumnList[index].ShowSummaries)
                {
                    layout.SummaryDefinitions.Add(new SummaryDefinition { Key = field.Name + "Average", SourceFieldName = field.Name, Calculator = new AverageCalculator() });
                    layout.SummaryDefinitions.Add(new SummaryDefinition { Key = field.Name + "Minimum", SourceFieldName = field.Name, Calculator = new MinimumCalculator() });
                    layout.SummaryDefinitions.Add(new SummaryDefinition { Key = field.Name + "Count", SourceFieldName = field.Name, Calculator = new CountCalculator() });
                }
            }

            XmDataGrid.FieldLayouts.Clear();
            XmDataGrid.FieldLayouts.Add(layout);
        }
    }
}
