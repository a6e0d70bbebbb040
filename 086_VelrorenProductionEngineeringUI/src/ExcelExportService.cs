/*
 * Exports the visible columns and rows of a CustomDataGrid to a new xlsx workbook in the temp
 * folder and returns the file path. ExportToExcel first writes one bold, wrapped header row built
 * by GetColumnHeader and records a length estimate for each column. It then writes one row per
 * item of the grid's default collection view, taking each cell from the column's clipboard content
 * through GetCellValue and writing it as text through SetCellValue. The recorded lengths size the
 * columns before the file is saved. A null grid, no visible columns or no non-blank cell returns
 * null and writes no file; any other failure is logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Grid;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.Utilities;
using System.Windows.Controls;
using System.Windows.Data;

namespace Velroren.Production.Engineering.UI
{
    public static class ExcelExportService
    {
        public static string ExportToExcel(CustomDataGrid grid)
        {
            if (grid == null)
            {
                NuLogger.Error("ExcelExportService: Grid is null");
                return null;
            }

            try
            {
                var workbook = new Workbook();
                var worksheet = workbook.Worksheets.Add();

                // Only visible columns are exported, in the order of grid.Columns; the rest of the
                // method indexes both the header and data cells by position in this list.
                var visibleColumns = grid.Columns.Where(c => c.Visibility == System.Windows.Visibility.Visible).ToList();
                if (visibleColumns.Count == 0)
                {
                    NuLogger.Error("ExcelExportService: No visible columns to export");
                    return null;
                }

                int columnIndex = 0;
                int rowIndex = 0;
                // headerSize[i] is the length estimate for visibleColumns[i] and is read back when
                // the column widths are set, so the two lists must stay aligned.
                var headerSize = new List<int>();

                foreach (var column in visibleColumns)
                {
                    // The identity formatter and Environment.NewLine separator put the base
                    // header, any extra labels and the unit on separate lines of one wrapped cell.
                    var header = GetColumnHeader(column, x => x, Environment.NewLine);
                    string text = header.Item1;
                    int headerLength = header.Item2;
                    headerSize.Add(headerLength);
                    worksheet.Cells[rowIndex, columnIndex].SetValue(text);

                    worksheet.Cells[rowIndex, columnIndex].SetIsBold(true);
                    worksheet.Cells[rowIndex, columnIndex].SetIsWrapped(true);
                    if (IsTextColumn(column))
                        worksheet.Columns[columnIndex].SetFormat(new CellValueFormat("@"));
                    columnIndex++;
                }

                rowIndex++;
                bool dataFound = false;
                // Items are read from the default view of ItemsSource, so they follow that view's
                // current sorting and filtering.
                var collectionView = CollectionViewSource.GetDefaultView(grid.ItemsSource);
                var itemsSources = collectionView.Cast<object>().ToList();

                foreach (var item in itemsSources)
                {
                    // The new-row placeholder that an editable collection view can expose is
                    // skipped so it does not become an empty row.
                    if (item != null && item.ToString() == "{NewItemPlaceholder}") continue;

                    columnIndex = 0;
                    // Values are produced in visibleColumns order, which keeps columnIndex in step
                    // with the header row.
                    var cellValues = visibleColumns.Select(column =>
                        GetCellValue(column, item)
                    );

                    foreach (var cellValue in cellValues)
                    {
                        try
                        {
                            if (SetCellValue(worksheet.Cells[rowIndex, columnIndex], cellValue))
                            {
                                dataFound = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A cell that fails is only written to the console; columnIndex still
                            // advances, so later values stay under their headers.
                            Console.WriteLine(ex);
                        }
                        columnIndex++;
                    }
                    rowIndex++;
                }

                // If every cell was null or whitespace, no file is produced even though headers
                // were written.
                if (!dataFound) return null;

                /* Set size depending on max lenght object : add 10% */
                Enumerable.Range(0, visibleColumns.Count).ToList().ForEach(i =>
                {
                    // Example: a header estimate of 10 gives 10 * 1.1 = 11 Excel width units,
                    // converted to pixels for this workbook.
                    worksheet.Columns[i].SetWidth(new ColumnWidth(UnitHelper.ExcelColumnWidthToPixelWidth(worksheet.Workbook, headerSize[i] * 1.1), true));
                });

                string fileName = GenerateFileName();
                var provider = new XlsxFormatProvider();
                // FileMode.Create replaces an existing file with the same name.
                using (var stream = new FileStream(fileName, FileMode.Create))
                {
                    provider.Export(workbook, stream);
                }
                return fileName;
            }
            catch (Exception ex)
            {
                NuLogger.Error($"ExcelExportService: Failed to export grid - {ex.Message}", ex);
                throw;
            }
        }

        /// <summary>
        /// Builds the header text and a length estimate. Example: base header "Pressure" with unit
        /// "bar" gives text "Pressure" + separator + "bar" and length max(8 + 2, 3) = 10. A
        /// non-unit column gets only a trailing separator.
        /// </summary>
        public static (string,int) GetColumnHeader(DataGridColumn column,Func<string,string> formatUnitAction,string separator)
        {
            string text = GetBaseHeaderText(column);
            // Two characters of padding are added to the base header length.
            int headerLength = text.Length + 2;
            /* sensitivity extra */
            if(column is CustomDataGridSensitivityVariableColumn sensitivityColumn)
            {
                if (sensitivityColumn.ActiveObject != null)
                    headerLength = Math.Max(headerLength, (text = $"{text}{separator}{sensitivityColumn.ActiveObject}").Trim().Length);
                if (sensitivityColumn.ActiveVariable != null && !string.IsNullOrEmpty(sensitivityColumn.ActiveVariable.PropertyName))
                    headerLength = Math.Max(headerLength, (text =$"{text}{separator}{sensitivityColumn.ActiveVariable.PropertyName}").Trim().Length);
            }
            if (column is CustomDataGridUnitColumn unitColumn)
            {
                string unit = unitColumn.ActiveSymbol;
                if (!string.IsNullOrWhiteSpace(unit))
                {
                    // Only the unit's own length competes with the estimate, because it sits on
                    // its own line.
                    headerLength = Math.Max(headerLength, unit.Trim().Length);
                    text = text + separator + formatUnitAction(unit);
                }
                else { text += separator; }
                if (!string.IsNullOrEmpty(unitColumn.SubHeader))
                {
                    headerLength = Math.Max(headerLength, unitColumn.SubHeader.Trim().Length);
                    text = text + separator + unitColumn.SubHeader;
                }
            }
            else { text += separator; }
            return (text, headerLength);
        }

        private static string GetBaseHeaderText(DataGridColumn column)
        {
            // First check if it's our custom header
            var customHeader = column.Header as CustomDataGridColumnHeader;
            if (customHeader?.DataContext != null)
            {
                // Use clipboard header provider if available
                if (customHeader.DataContext is IClipboardHeaderProvider provider)
                    return provider.GetClipboardHeaderText();
            }

            // Default fallback
            return column.Header?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Takes the same content the column would place on the clipboard for this item; any
        /// exception becomes null, which SetCellValue writes as an empty cell.
        /// </summary>
        private static object GetCellValue(DataGridColumn column, object item)
        {
            try
            {
                // Use DataGrid's standard clipboard logic first
                var value = column.OnCopyingCellClipboardContent(item);
                return value;

            }
            catch
            {
                return null;
            }
        }

        private static bool IsUnitColumn(DataGridColumn column)
        {
            return column is CustomDataGridUnitColumn;
        }

        private static bool IsTextColumn(DataGridColumn column)
        {
            return !IsUnitColumn(column);
        }

        /// <summary>
        /// Writes every value as its ToString text and returns true only when that text has
        /// non-whitespace content; null and DBNull write an empty string and return false.
        /// </summary>
        private static bool SetCellValue(CellSelection cell, object value)
        {
            if (value == null || value == DBNull.Value)
            {
                cell.SetValue(string.Empty);
                return false;
            }

            string stringValue = value.ToString();
            cell.SetValue(stringValue);

            // Return true if we actually put something in the cell (not empty string)
            bool hasContent = !string.IsNullOrEmpty(stringValue.Trim());
            return hasContent;
        }

        private static string GenerateFileName()
        {
            string exportPath = TempRandomFile.GetTempPath();
            // The name holds only hour, minute and second, so two exports within the same second
            // get the same path and the later one overwrites the earlier.
            string time = DateTime.Now.ToString("HHmmss");
            string fileName = $"{CoreStrings.DefaultExportToExcelFileName}_{time}.xlsx";
            return Path.Combine(exportPath, fileName);
        }
    }
}
