// Stand-in for Telerik's spreadsheet document model (Telerik.Windows.Documents.Spreadsheet), which
// can't be had here: a workbook of sheets whose cells keep their text, bold and wrapping, and whose
// columns keep their number format and width.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Telerik.Windows.Documents.Spreadsheet.Model
{
    public class Workbook
    {
        public WorksheetCollection Worksheets { get; }

        public Workbook()
        {
            Worksheets = new WorksheetCollection(this);
        }
    }

    public class WorksheetCollection : ReadOnlyCollection<Worksheet>
    {
        private readonly Workbook _workbook;

        internal WorksheetCollection(Workbook workbook) : base(new List<Worksheet>())
        {
            _workbook = workbook;
        }

        /// <summary>Adds a sheet named Sheet1, Sheet2, ... after the last one.</summary>
        public Worksheet Add()
        {
            var sheet = new Worksheet(_workbook, "Sheet" + (Count + 1));
            Items.Add(sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        internal Worksheet(Workbook workbook, string name)
        {
            Workbook = workbook;
            Name = name;
            Cells = new Cells(this);
            Columns = new Columns(this);
        }

        public Workbook Workbook { get; }
        public string Name { get; }
        public Cells Cells { get; }
        public Columns Columns { get; }

        /// <summary>The cells that were written, by row and column.</summary>
        public SortedDictionary<(int Row, int Column), Cell> UsedCells { get; } = new SortedDictionary<(int, int), Cell>();

        /// <summary>The columns that were given a format or width, by index.</summary>
        public SortedDictionary<int, Column> UsedColumns { get; } = new SortedDictionary<int, Column>();

        internal Cell GetCell(int row, int column)
        {
            if (!UsedCells.TryGetValue((row, column), out var cell))
                UsedCells[(row, column)] = cell = new Cell();
            return cell;
        }

        internal Column GetColumn(int index)
        {
            if (!UsedColumns.TryGetValue(index, out var column))
                UsedColumns[index] = column = new Column();
            return column;
        }
    }

    /// <summary>What a written cell holds.</summary>
    public class Cell
    {
        public string Value { get; set; }
        public bool IsBold { get; set; }
        public bool IsWrapped { get; set; }
    }

    /// <summary>What a column holds.</summary>
    public class Column
    {
        public CellValueFormat Format { get; set; }
        public ColumnWidth Width { get; set; }
    }

    public class Cells
    {
        private readonly Worksheet _worksheet;

        internal Cells(Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        public CellSelection this[int rowIndex, int columnIndex] => new CellSelection(_worksheet.GetCell(rowIndex, columnIndex));
    }

    public class CellSelection
    {
        private readonly Cell _cell;

        internal CellSelection(Cell cell)
        {
            _cell = cell;
        }

        public void SetValue(string value) => _cell.Value = value;
        public void SetIsBold(bool value) => _cell.IsBold = value;
        public void SetIsWrapped(bool value) => _cell.IsWrapped = value;
    }

    public class Columns
    {
        private readonly Worksheet _worksheet;

        internal Columns(Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        public ColumnSelection this[int columnIndex] => new ColumnSelection(_worksheet.GetColumn(columnIndex));
    }

    public class ColumnSelection
    {
        private readonly Column _column;

        internal ColumnSelection(Column column)
        {
            _column = column;
        }

        public void SetFormat(CellValueFormat format) => _column.Format = format;
        public void SetWidth(ColumnWidth width) => _column.Width = width;
    }

    public class CellValueFormat
    {
        public CellValueFormat(string formatString)
        {
            FormatString = formatString;
        }

        public string FormatString { get; }
    }

    /// <summary>A column width in pixels.</summary>
    public class ColumnWidth
    {
        public ColumnWidth(double value, bool isCustom)
        {
            Value = value;
            IsCustom = isCustom;
        }

        public double Value { get; }
        public bool IsCustom { get; }
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.Utilities
{
    using Telerik.Windows.Documents.Spreadsheet.Model;

    public static class UnitHelper
    {
        /// <summary>The width in pixels of a default-font digit.</summary>
        public const double MaxDigitWidth = 7;

        /// <summary>
        /// Converts a width in characters of the default font to pixels, as the Open XML column
        /// width does (a digit's width per character plus its padding, rounded down).
        /// </summary>
        public static double ExcelColumnWidthToPixelWidth(Workbook workbook, double excelColumnWidth)
        {
            return System.Math.Truncate((256 * excelColumnWidth + System.Math.Truncate(128 / MaxDigitWidth)) / 256 * MaxDigitWidth);
        }
    }
}
