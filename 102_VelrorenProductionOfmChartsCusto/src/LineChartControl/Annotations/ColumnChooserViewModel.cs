// Written for this build: the first commit's annotation editor (AnnotationManagerView) uses this
// view model but no part holds it. Only what its callers need.
using System.Collections.Generic;
using System.Linq;
using Infragistics.Windows.DataPresenter;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Annotations
{
    /// <summary>
    /// The editor tab that picks the grid's visible columns: the fields of the grid's layouts,
    /// whose Visibility the tab's check boxes set.
    /// </summary>
    public class ColumnChooserViewModel : ISupportTitle
    {
        public ColumnChooserViewModel(DataPresenterBase grid)
        {
            Fields = grid.FieldLayouts.SelectMany(l => l.Fields).ToList();
        }

        public IList<Field> Fields { get; }

        public string Title { get; set; }
    }
}
