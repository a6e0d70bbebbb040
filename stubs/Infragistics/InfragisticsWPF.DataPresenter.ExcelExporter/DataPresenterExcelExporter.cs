// Stand-in for Infragistics WPF's data presenter Excel exporter
// (InfragisticsWPF.DataPresenter.ExcelExporter), which can't be had here: it writes a grid's field
// labels and then its records, a row each with a cell a field, to one sheet, lets its handlers
// change or cancel labels, records and cells, and saves the sheet with NPOI (.xlsx, or .xls for
// the 97-2003 format).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Infragistics.Documents.Excel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Infragistics.Windows.DataPresenter.ExcelExporter
{
    public class DataPresenterExcelExporter
    {
        public event EventHandler<HeaderLabelExportingEventArgs> HeaderLabelExporting;

        public event EventHandler<RecordExportingEventArgs> RecordExporting;

        public event EventHandler<CellExportingEventArgs> CellExporting;

        public event EventHandler<ExportEndingEventArgs> ExportEnding;

        public void Export(DataPresenterBase dataPresenter, string fileName, WorkbookFormat format)
        {
            var sheet = new Worksheet("Sheet1");
            var fields = dataPresenter.FieldLayouts.SelectMany(l => l.Fields).Where(f => f.Visibility == System.Windows.Visibility.Visible).ToList();
            var row = 0;
            for (var i = 0; i < fields.Count; i++)
            {
                var label = new HeaderLabelExportingEventArgs(fields[i], Convert.ToString(fields[i].Label ?? fields[i].Name));
                HeaderLabelExporting?.Invoke(this, label);
                var cell = sheet.Rows[row].Cells[i];
                cell.Value = label.Label;
                cell.HorizontalAlignment = label.FormatSettings.HorizontalAlignment;
            }

            foreach (var record in dataPresenter.Records)
            {
                var recordArgs = new RecordExportingEventArgs(record);
                RecordExporting?.Invoke(this, recordArgs);
                if (recordArgs.Cancel)
                {
                    continue;
                }

                row++;
                for (var i = 0; i < fields.Count; i++)
                {
                    var cellArgs = new CellExportingEventArgs(record, fields[i], CellValue(record, fields[i]));
                    CellExporting?.Invoke(this, cellArgs);
                    if (cellArgs.Cancel)
                    {
                        continue;
                    }

                    var cell = sheet.Rows[row].Cells[i];
                    cell.Value = cellArgs.Value;
                    cell.HorizontalAlignment = cellArgs.FormatSettings.HorizontalAlignment;
                }
            }

            ExportEnding?.Invoke(this, new ExportEndingEventArgs(sheet));
            Save(sheet, fileName, format);
        }

        internal static object CellValue(Record record, Field field)
        {
            return (record as DataRecord)?.GetCellValue(field);
        }

        private static void Save(Worksheet sheet, string fileName, WorkbookFormat format)
        {
            IWorkbook workbook = format == WorkbookFormat.Excel97To2003 ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            var target = workbook.CreateSheet(sheet.Name);
            var styles = new Dictionary<HorizontalCellAlignment, ICellStyle>();
            var dateStyle = workbook.CreateCellStyle();
            dateStyle.DataFormat = workbook.CreateDataFormat().GetFormat("yyyy-mm-dd");
            for (var r = 0; r < sheet.Rows.Count; r++)
            {
                var source = sheet.Rows[r];
                var row = target.CreateRow(r);
                for (var c = 0; c < source.Cells.Count; c++)
                {
                    var value = source.Cells[c].Value;
                    if (value == null)
                    {
                        continue;
                    }

                    var cell = row.CreateCell(c);
                    if (value is DateTime)
                    {
                        cell.SetCellValue((DateTime)value);
                        cell.CellStyle = dateStyle;
                        continue;
                    }

                    if (value is IConvertible && !(value is string) && !(value is bool) && !(value is char))
                    {
                        cell.SetCellValue(Convert.ToDouble(value));
                    }
                    else
                    {
                        cell.SetCellValue(Convert.ToString(value));
                    }

                    var alignment = source.Cells[c].HorizontalAlignment;
                    if (alignment != HorizontalCellAlignment.Default)
                    {
                        ICellStyle style;
                        if (!styles.TryGetValue(alignment, out style))
                        {
                            style = workbook.CreateCellStyle();
                            style.Alignment = alignment == HorizontalCellAlignment.Left ? HorizontalAlignment.Left
                                : alignment == HorizontalCellAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Right;
                            styles[alignment] = style;
                        }

                        cell.CellStyle = style;
                    }
                }
            }

            using (var stream = File.Create(fileName))
            {
                workbook.Write(stream);
            }
        }
    }

    /// <summary>The format a label or cell is written with.</summary>
    public class FormatSettings
    {
        public HorizontalCellAlignment HorizontalAlignment { get; set; }
    }

    public class HeaderLabelExportingEventArgs : EventArgs
    {
        public HeaderLabelExportingEventArgs(Field field, string label)
        {
            Field = field;
            Label = label;
        }

        public Field Field { get; }

        public string Label { get; set; }

        public FormatSettings FormatSettings { get; } = new FormatSettings();
    }

    public class RecordExportingEventArgs : CancelEventArgs
    {
        public RecordExportingEventArgs(Record record)
        {
            Record = record;
        }

        public Record Record { get; }
    }

    public class CellExportingEventArgs : CancelEventArgs
    {
        public CellExportingEventArgs(Record record, Field field, object value)
        {
            Record = record;
            Field = field;
            Value = value;
        }

        public Record Record { get; }

        public Field Field { get; }

        public object Value { get; set; }

        public FormatSettings FormatSettings { get; } = new FormatSettings();
    }

    public class ExportEndingEventArgs : EventArgs
    {
        public ExportEndingEventArgs(Worksheet currentWorksheet)
        {
            CurrentWorksheet = currentWorksheet;
        }

        public Worksheet CurrentWorksheet { get; }
    }
}
