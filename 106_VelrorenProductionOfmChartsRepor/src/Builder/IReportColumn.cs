/*
 * Defines the members a report grid column exposes: its owning report, its column view model,
 * position index, and field factory.
 */
using Infragistics.Windows.DataPresenter;
using Velroren.Production.Ofm.Charts.Report.ViewModel;

namespace Velroren.Production.Ofm.Charts.Report.Builder
{
    public interface IReportColumn
    {
        ReportViewModel ReportViewModel { get; }
        GridColumnBaseViewModel ColumnViewModel { get; }
        Field AddField(GridColumnBaseViewModel columnViewModel);
        int ColumnIndex { get; }
    }
}
