// Stand-in for Infragistics WPF's Excel documents (InfragisticsWPF.Documents.Excel), which can't be
// had here: the worksheet the grid exporter fills, as rows of cell values that its ExportEnding
// handlers may still change, and the settings they set. The exporter writes it with NPOI.
using System.Collections.Generic;

namespace Infragistics.Documents.Excel
{
    public enum WorkbookFormat
    {
        Excel97To2003,
        Excel2007
    }

    public enum HorizontalCellAlignment
    {
        Default,
        Left,
        Center,
        Right
    }

    /// <summary>A cell of a sheet: its value and alignment.</summary>
    public class WorksheetCell
    {
        public object Value { get; set; }

        public HorizontalCellAlignment HorizontalAlignment { get; set; }
    }

    /// <summary>A row of a sheet; its cells are made as they are asked for.</summary>
    public class WorksheetRow
    {
        public WorksheetCellCollection Cells { get; } = new WorksheetCellCollection();
    }

    public class WorksheetCellCollection
    {
        private readonly List<WorksheetCell> cells = new List<WorksheetCell>();

        public int Count => cells.Count;

        public WorksheetCell this[int index]
        {
            get
            {
                while (cells.Count <= index)
                {
                    cells.Add(new WorksheetCell());
                }

                return cells[index];
            }
        }
    }

    /// <summary>The rows of a sheet; rows are made as they are asked for.</summary>
    public class WorksheetRowCollection
    {
        private readonly List<WorksheetRow> rows = new List<WorksheetRow>();

        public int Count => rows.Count;

        public WorksheetRow this[int index]
        {
            get
            {
                while (rows.Count <= index)
                {
                    rows.Add(new WorksheetRow());
                }

                return rows[index];
            }
        }

        /// <summary>Puts count empty rows at index, moving the rows there down.</summary>
        public void Insert(int index, int count)
        {
            for (var i = 0; i < count; i++)
            {
                rows.Insert(index, new WorksheetRow());
            }
        }

        /// <summary>Takes count rows out from index, moving the rows below up.</summary>
        public void Remove(int index, int count)
        {
            rows.RemoveRange(index, count);
        }
    }

    public class Worksheet
    {
        public Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public WorksheetRowCollection Rows { get; } = new WorksheetRowCollection();
    }
}
