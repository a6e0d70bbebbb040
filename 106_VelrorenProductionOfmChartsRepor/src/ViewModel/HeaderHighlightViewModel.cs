/*
 * Builds a highlight editor for a report grid's header row. The constructor reads the
 * ReportViewModel from the presenter's Tag, adds one highlight criterion per distinct named
 * column, and keeps a deep copy of the table's conditional data. UpdateTableHighlight clears
 * color-by settings that clash with the current criteria, then asks the ReportViewModel found
 * through the grid's DataContext to refresh. RestoreCondition puts the saved copy back on the
 * table.
 */
using System.Linq;
using System.Windows;
using Infragistics.Windows.DataPresenter;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
    public class HeaderHighlightViewModel: HighlightBaseViewModel
    {
        public HeaderHighlightViewModel(HeaderRecord headerRecord)
        {
            this.headerRecord = headerRecord;
            var presenter = ((FrameworkElement)headerRecord.DataPresenter).Tag as ReportViewModel;
            if (presenter?.ReportTable != null)
            {
                foreach (var columnData in presenter.ReportTable.Columns)
                {
                    // Columns with no variable name are skipped, and only the first column with a
                    // given name adds a criterion, so two columns sharing a variable produce a
                    // single entry.
                    if (!string.IsNullOrEmpty(columnData.VariableName) && VariableList.All(x => x.Name != columnData.VariableName))
                    {
                        VariableList.Add(new HighlightCriteria(columnData.VariableName, columnData.ValueType));
                    }
                }

                _conditionalBackingField = presenter.ReportTable.ConditionalData;
                // The copy is taken before any editing, because _conditionalBackingField refers to
                // the table's own object; RestoreCondition hands this copy back.
                _originalConditionalData = DeepCopyConditionalData(_conditionalBackingField);
            }
            PrepareCommand();
        }

	    private HeaderRecord headerRecord { get; }

        public override void UpdateTableHighlight()
        {
            // With no fields in the layout there is nothing to recolor or refresh, so neither the
            // clearing nor ReportChanged runs.
            if (headerRecord.FieldLayout.Fields.Count == 0)
            {
                return;
            }
            ClearColoredByVariableOrEntities();
            (((headerRecord.DataPresenter as XamDataGrid)?.DataContext) as ReportViewModel)?.ReportChanged();
        }

        private void ClearColoredByVariableOrEntities()
        {
            ReportViewModel reportViewModel = (headerRecord.DataPresenter as XamDataGrid)?.DataContext as ReportViewModel;
            if (reportViewModel == null)
            {
                return;
            }
            foreach (IOfmViewModel columnViewModel in reportViewModel.VariableColumnCollection)
            {
                ReportVariableGroupViewModel reportVariableGroupViewModel = columnViewModel as ReportVariableGroupViewModel;
                if (reportVariableGroupViewModel == null || !reportVariableGroupViewModel.IsVisible)
                {
                    continue;
                }
                foreach (var reportEntityContainerViewModel in reportVariableGroupViewModel.ColumnContainers.OfType<ReportEntityContainerViewModel>())
                {
                    OfmEntityColumnContainer ofmEntityColumnContainer = reportEntityContainerViewModel.OfmModel as OfmEntityColumnContainer;
                    // A container loses its color-by variable and category only when some
                    // criterion's Name equals its variable name, so highlighting that variable
                    // takes over its coloring. Hidden groups were already skipped above.
                    if (ofmEntityColumnContainer != null && !Conditional.CriteriaList.All(x => ((CriteriaData) x).Name !=ofmEntityColumnContainer.ContainerVariable.ContainerVariable.VariableName))
                    {
                        reportEntityContainerViewModel.DimensionsViewModel.ColorByVariable = null;
                        reportEntityContainerViewModel.DimensionsViewModel.ColorByCategory = null;
                    }
                }

            }
        }

        public override void RestoreCondition()
        {
            var presenter = ((FrameworkElement)headerRecord.DataPresenter).Tag as ReportViewModel;
            if (presenter?.ReportTable != null)
            {
                // Nothing is restored when the Tag holds no ReportViewModel or that view model has
                // no table.
                presenter.ReportTable.ConditionalData = _originalConditionalData;
            }
        }


        public override DataPresenterBase PresenterBase => headerRecord?.FieldLayout.DataPresenter;
    }
}
