/*
 * Writes the rows of an Infragistics XamDataGrid into an Excel workbook and saves it to a file or
 * a stream. Export walks the grid's record tree depth-first through ExportXamDataGridRecords. That
 * walk emits a header row before the first data record of each collection and one worksheet row
 * per record. Both row writers share the workbook, the sheet and the running row index, and take
 * their nesting depth from GetHierarchichalLevel. They shift cells right by that depth and set the
 * Excel outline level and hidden state from whether the parent is expanded in the grid.
 */
using System;
using Infragistics.Documents.Excel;
using System.IO;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows;

namespace xamDataGridExcelExporter
{
    public class xamDataGridExcelExporter
    {
        private Workbook excelWorkbook;
        private Worksheet excelWorksheet;
        /// <summary>
        /// Index of the next worksheet row to write; each row writer fills that row and then
        /// advances it by one, so rows appear in the order the records are visited.
        /// </summary>
        private int excelWorksheetCounter;

        public xamDataGridExcelExporter()
        {
            excelWorksheetCounter = 0;
            excelWorkbook = new Workbook();
            excelWorksheet = excelWorkbook.Worksheets.Add("XamDataGridWorkSheet1");
        }

              /// <summary>
              /// Exports the grid's top-level records and saves them to the given path. The
              /// workbook and counter are reset only after Save returns, so if Save throws, the
              /// filled workbook stays and the next export appends to it.
              /// </summary>
              public void Export(XamDataGrid xamDataGrid, string fileName)
        {
            ExportXamDataGridRecords(xamDataGrid.Records);
            excelWorkbook.Save(fileName);
            // Resetting the row counter and starting a fresh workbook and sheet lets a later
            // export start again at the top row with no rows left over from this one.
            excelWorksheetCounter = 0;
            excelWorkbook = new Workbook();
            excelWorksheet = excelWorkbook.Worksheets.Add("XamDataGridWorkSheet1");

        }

        /// <summary>
        /// Follows the same sequence as the path overload, but writes the workbook to the supplied
        /// stream.
        /// </summary>
        public void Export(XamDataGrid xamDataGrid, Stream fileStreamLocation)
        {
            ExportXamDataGridRecords(xamDataGrid.Records);
            excelWorkbook.Save(fileStreamLocation);
            excelWorksheetCounter = 0;
            excelWorkbook = new Workbook();
            excelWorksheet = excelWorkbook.Worksheets.Add("XamDataGridWorkSheet1");
        }

        private void ExportXamDataGridRecords(RecordCollectionBase records)
        {
            // An exact type match on the collection selects the grouped branch, where every item
            // is cast to GroupByRecord and no header row is written.
            if (records.GetType() == typeof(GroupByRecordCollection))
            {
                foreach (GroupByRecord record in records)
                {
                    MakeWorkSheetRow(record);
                    if (record.HasChildren)
                        ExportXamDataGridRecords(record.ChildRecords);
                }
            }
            else
            {
                foreach (Record record in records)
                {
                    DataRecord dataRecord = record as DataRecord;
                    // Only the record at Index 0 of a data collection triggers a header, so every
                    // nested band repeats its field labels above its own rows.
                    if (dataRecord != null && record.Index == 0)
                    {
                        MakeWorkSheetHeaderRow(record);
                    }
                    MakeWorkSheetRow(record);
                    if (record.HasChildren)
                    {
                        if (dataRecord != null)
                        {
                            // Descends into every entry of ChildRecords, each holding the nested
                            // rows of one expandable field.
                            for (int c = 0; c < dataRecord.ChildRecords.Count; c++)
                                ExportXamDataGridRecords(dataRecord.ChildRecords[c].ChildRecords);
                        }
                        else
                        {
                            GroupByRecord groupByRecord = record as GroupByRecord;
                            ExportXamDataGridRecords(groupByRecord.ChildRecords);
                        }
                    }
                }
            }
        }

        private WorksheetRow MakeWorkSheetHeaderRow(Record record)
        {
            int level = GetHierarchichalLevel(record);
            WorksheetRow excelWorksheetRow = excelWorksheet.Rows[excelWorksheetCounter];
            excelWorksheetRow.OutlineLevel = level;
            // Top-level headers are always shown; nested ones follow their parent's expansion, so
            // parts collapsed in the grid start collapsed in Excel.
            if (level == 0)
                excelWorksheetRow.Hidden = false;
            else if (record.ParentRecord.GetType() == typeof(GroupByRecord))
                excelWorksheetRow.Hidden = !record.ParentRecord.IsExpanded;
            else
                excelWorksheetRow.Hidden = !record.ParentDataRecord.IsExpanded;

            // Expandable fields are skipped but the column still comes from i, leaving their
            // column empty; with level 1 and fields A, B (expandable), C, the labels land in
            // columns 1 and 3.
            for (int i = 0; i < record.FieldLayout.Fields.Count; i++)
            {
                if (!record.FieldLayout.Fields[i].IsExpandableResolved)
                {
                    excelWorksheetRow = FormatHeaderCells(excelWorksheetRow, level, i);
                    excelWorksheetRow.Cells[i + level].Value = record.FieldLayout.Fields[i].Label.ToString();
                }
            }
            excelWorksheetCounter++;
            return excelWorksheetRow;
        }

        private WorksheetRow FormatHeaderCells(WorksheetRow excelWorkSheetRow, int level, int i)
        {
            excelWorkSheetRow.Cells[i + level].CellFormat.Fill = CellFill.CreateSolidFill(System.Drawing.Color.LightGray);
            return excelWorkSheetRow;
        }

        private WorksheetRow MakeWorkSheetRow(Record record)
        {
            int level = GetHierarchichalLevel(record);
            DataRecord dataRecord = record as DataRecord;
            GroupByRecord groupByRecord = record as GroupByRecord;
            WorksheetRow excelWorksheetRow = excelWorksheet.Rows[excelWorksheetCounter];
            // Level 0 rows keep the worksheet defaults; deeper rows get an outline level equal to
            // their depth and are hidden when their parent is collapsed.
            if (record != null && level > 0)
            {
                if (record.ParentRecord.GetType() == typeof(GroupByRecord))
                    excelWorksheetRow.Hidden = !record.ParentRecord.IsExpanded;
                else
                    excelWorksheetRow.Hidden = !record.ParentDataRecord.IsExpanded;
                excelWorksheetRow.OutlineLevel = level;

            }
            if (record.GetType() == typeof(DataRecord) && dataRecord != null)
            {
                for (int i = 0; i < dataRecord.Cells.Count; i++)
                {
                    if (!dataRecord.Cells[i].Field.IsExpandableResolved)
                    {
                        excelWorksheetRow.Cells[i + level].Value = dataRecord.Cells[i].Value;
                    }
                }
            }
            else
            {
                // A group-by row puts its description in the first indented column and colours as
                // many cells as its first child's layout has fields, giving a band as wide as the
                // child rows.
                excelWorksheetRow.Cells[level].Value = groupByRecord.Description;
                for (int i = 0; i < groupByRecord.ChildRecords[0].FieldLayout.Fields.Count; i++)
                {
                    FormatGroupByRecordCells(excelWorksheetRow, level, i);
                }
            }
            excelWorksheetCounter++;
            return excelWorksheetRow;
        }

        private WorksheetRow FormatGroupByRecordCells(WorksheetRow excelWorkSheetRow, int level, int i)
        {
            excelWorkSheetRow.Cells[i + level].CellFormat.BottomBorderColorInfo = new WorkbookColorInfo(System.Drawing.Color.Black);
            excelWorkSheetRow.Cells[i + level].CellFormat.LeftBorderColorInfo = new WorkbookColorInfo(System.Drawing.Color.LightBlue);
            excelWorkSheetRow.Cells[i + level].CellFormat.BottomBorderStyle = CellBorderLineStyle.Thin;
            excelWorkSheetRow.Cells[i + level].CellFormat.Fill = CellFill.CreateSolidFill(System.Drawing.Color.LightBlue);
            return excelWorkSheetRow;
        }

        /// <summary>
        /// Counts ancestors, stepping to ParentRecord when it is a GroupByRecord and otherwise
        /// straight to ParentDataRecord, which passes over the expandable-field record between a
        /// row and its children. A data row grouped under one GroupByRecord gets level 1. A child
        /// row under a top-level row's expandable field also gets 1, and its own child gets 2.
        /// </summary>
        private int GetHierarchichalLevel(Record record)
        {
            int level = 0;
            while (record.ParentDataRecord != null || record.ParentRecord != null)
            {
                if (record.ParentRecord.GetType() == typeof(GroupByRecord))
                {
                    level++;
                    record = record.ParentRecord;
                }
                else
                {
                    level++;
                    record = record.ParentDataRecord;
                }
            }
            return level;
        }
    }
}
