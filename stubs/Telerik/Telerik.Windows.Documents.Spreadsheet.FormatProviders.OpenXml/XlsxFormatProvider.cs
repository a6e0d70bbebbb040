// Stand-in for Telerik's .xlsx format provider (Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml),
// which can't be had here: it writes the workbook through NPOI.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.Utilities;

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx
{
    public class XlsxFormatProvider
    {
        /// <summary>
        /// Writes each sheet's cells as text, with their bold and wrapping, the format of their
        /// column, and the column widths.
        /// </summary>
        public void Export(Workbook workbook, Stream output)
        {
            var book = new XSSFWorkbook();
            var styles = new Dictionary<(bool, bool, string), ICellStyle>();
            foreach (var worksheet in workbook.Worksheets)
            {
                var sheet = book.CreateSheet(worksheet.Name);
                foreach (var column in worksheet.UsedColumns)
                {
                    if (column.Value.Format != null)
                        sheet.SetDefaultColumnStyle(column.Key, GetStyle(book, styles, false, false, column.Value.Format.FormatString));
                    if (column.Value.Width != null)
                        sheet.SetColumnWidth(column.Key, (int)Math.Min(255 * 256, column.Value.Width.Value / UnitHelper.MaxDigitWidth * 256));
                }

                foreach (var entry in worksheet.UsedCells)
                {
                    var row = sheet.GetRow(entry.Key.Row) ?? sheet.CreateRow(entry.Key.Row);
                    var cell = row.CreateCell(entry.Key.Column);
                    worksheet.UsedColumns.TryGetValue(entry.Key.Column, out var column);
                    string format = column?.Format?.FormatString;
                    if (entry.Value.IsBold || entry.Value.IsWrapped || format != null)
                        cell.CellStyle = GetStyle(book, styles, entry.Value.IsBold, entry.Value.IsWrapped, format);
                    cell.SetCellValue(entry.Value.Value ?? string.Empty);
                }
            }

            book.Write(output, true);
        }

        private static ICellStyle GetStyle(XSSFWorkbook book, Dictionary<(bool, bool, string), ICellStyle> styles, bool bold, bool wrapped, string format)
        {
            if (styles.TryGetValue((bold, wrapped, format), out var style))
                return style;
            style = book.CreateCellStyle();
            if (bold)
            {
                var font = book.CreateFont();
                font.IsBold = true;
                style.SetFont(font);
            }
            style.WrapText = wrapped;
            if (format != null)
                style.DataFormat = book.CreateDataFormat().GetFormat(format);
            return styles[(bold, wrapped, format)] = style;
        }
    }
}
