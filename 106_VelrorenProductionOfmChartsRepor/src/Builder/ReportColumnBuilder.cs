// Written for this build: the report table builds its columns and rows through this class, but no
// part of the first commit holds it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Charts.Report.ViewModel;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Report.Builder
{
    /// <summary>
    /// The report's columns: the date key column, then one column per entity column of the visible
    /// groups. Rows are the dates any column has a value at, in date order; each row holds one cell
    /// per column, empty where the column has no value at that date.
    /// </summary>
    public class ReportColumnBuilder : IDisposable
    {
        private readonly ReportViewModel reportViewModel;

        public ReportColumnBuilder(ReportViewModel reportViewModel, OfmReport model)
        {
            this.reportViewModel = reportViewModel;
            KeyColumnCollection = new List<ReportKeyColumnViewModel> { new ReportKeyColumnViewModel(model.DateColumn) };
            ColumnList = new List<GridColumnBaseViewModel>();
            ReportColumns = new List<IReportColumn>();
        }

        public List<ReportKeyColumnViewModel> KeyColumnCollection { get; }

        public List<GridColumnBaseViewModel> ColumnList { get; private set; }

        /// <summary>One field builder per column of ColumnList, in the same order.</summary>
        public List<IReportColumn> ReportColumns { get; private set; }

        /// <summary>
        /// Takes the columns to show, numbers them and sets each one's value type and label from
        /// its values. A column without values is left out unless empty columns are shown.
        /// </summary>
        public void Build(IEnumerable<ReportEntityViewModel> columns, bool showEmptyColumns)
        {
            ColumnList = new List<GridColumnBaseViewModel>();
            ReportColumns = new List<IReportColumn>();
            foreach (var column in columns)
            {
                var items = column.EntityColumnItems?.ToList() ?? new List<ReportSeriesItem>();
                if (items.Count == 0 && !showEmptyColumns)
                {
                    continue;
                }

                var dataType = items.FirstOrDefault()?.DataType ?? typeof(double);
                column.ValueType = dataType == typeof(string) ? Model.ValueType.String
                    : dataType == typeof(DateTime) || column.IsDateType ? Model.ValueType.Date
                    : Model.ValueType.Number;
                if (string.IsNullOrEmpty(column.LabelText))
                {
                    column.LabelText = column.EntityName();
                }

                column.Index = ColumnList.Count;
                ReportColumns.Add(new ReportVariableColumn(column.ContainerVariable, reportViewModel, column.Index));
                ColumnList.Add(column);
            }
        }

        /// <summary>
        /// One row per date with a value in any column, oldest first. Cells follow the highlight
        /// criteria; with the Hide filter style and a criterion set, only rows with a highlighted
        /// cell are kept.
        /// </summary>
        public ObservableCollection<RowData> BuildRows(SolidColorBrush defaultBrush, OfmFont font, ConditionalData conditional, FilterStyle filterStyle)
        {
            var valuesByColumn = ColumnList.Select(c => ((c as ReportEntityViewModel)?.EntityColumnItems ?? Enumerable.Empty<ReportSeriesItem>())
                .GroupBy(i => i.Date).ToDictionary(g => g.Key, g => g.Last())).ToList();
            var dates = valuesByColumn.SelectMany(v => v.Keys).Distinct().OrderBy(d => d);
            var rows = new List<RowData>();
            foreach (var date in dates)
            {
                var row = new RowData(date);
                for (var index = 0; index < ColumnList.Count; index++)
                {
                    valuesByColumn[index].TryGetValue(date, out var item);
                    row.Cells.Add(CreateCell(ColumnList[index], item, defaultBrush, font));
                    row.Cells[index].ColumnIndex = index;
                }

                rows.Add(row);
            }

            var criteria = conditional != null && conditional.IsHighlight
                ? conditional.CriteriaList.OfType<CriteriaData>().Where(c => c.VariableName != null).ToList()
                : new List<CriteriaData>();
            foreach (var row in rows)
            {
                Highlight(row, criteria);
            }

            if (filterStyle == FilterStyle.Hide && criteria.Count > 0)
            {
                rows = rows.Where(r => r.Cells.Any(c => c.HighlightBrush != null)).ToList();
            }

            return new ObservableCollection<RowData>(rows);
        }

        public void Dispose()
        {
            ColumnList = new List<GridColumnBaseViewModel>();
            ReportColumns = new List<IReportColumn>();
        }

        private static CellData CreateCell(GridColumnBaseViewModel column, ReportSeriesItem item, SolidColorBrush defaultBrush, OfmFont font)
        {
            var entityColumn = column as ReportEntityViewModel;
            var isColored = entityColumn != null && entityColumn.IsColored && entityColumn.DimensionColor != null;
            var customBrush = isColored ? entityColumn.DimensionColor : new SolidColorBrush(column.BackgroundColor);
            var isDefaultColor = column.IsDefaultColor && !isColored;
            switch (column.ValueType)
            {
                case Model.ValueType.String:
                    return new CellData(column, customBrush, isDefaultColor, item?.ObjectValue as string, defaultBrush, font);
                case Model.ValueType.Date when item?.ObjectValue is DateTime date:
                    return new CellData(column, customBrush, isDefaultColor, date, defaultBrush, font);
                default:
                    var value = item?.ObjectValue is double number ? number : double.NaN;
                    return new CellData(column, customBrush, column.IsDateType, isDefaultColor, value, defaultBrush, font);
            }
        }

        /// <summary>
        /// Gives a cell the colour of the first criterion on its column's variable that its value
        /// meets (a criterion may compare with another column of the same row).
        /// </summary>
        private static void Highlight(RowData row, IList<CriteriaData> criteria)
        {
            foreach (var cell in row.Cells)
            {
                cell.HighlightBrush = null;
                foreach (var criterion in criteria.Where(c => c.VariableName == cell.Column?.VariableName))
                {
                    var compareIndex = criterion.Value.IsCompareTo ? criterion.Value.CompareToFieldIndex : null;
                    var compareTo = compareIndex >= 0 && compareIndex < row.Cells.Count ? CellValue(row.Cells[compareIndex.Value]) : null;
                    if (criterion.Matches(CellValue(cell), compareTo))
                    {
                        cell.HighlightBrush = new SolidColorBrush(criterion.Color.ToColor());
                        break;
                    }
                }
            }
        }

        private static object CellValue(CellData cell)
        {
            if (cell.DataType == typeof(string))
            {
                return cell.StringValue;
            }

            if (cell.DataType == typeof(DateTime))
            {
                return cell.DateTimeValue;
            }

            return cell.DataValue;
        }
    }
}
