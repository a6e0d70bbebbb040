/*
 * Reads a spreadsheet's cells from the entity context and lays them out as a DataTable, with a Row
 * column followed by lettered columns A, B and so on up to the rightmost cell found. Each cell
 * comes from a CellInfo child object joined to its attribute data. String attributes keep their
 * text, and all others become a PropertyValue with units. The private CellValue class converts
 * between addresses such as "B3" and row and column numbers.
 */
using System;
using System.Data;
using System.Linq;

using System.Data.Entity.Core.Objects;

using NORVOTOR.Data.PSEntities;
using NORVOTOR.Data.Display;

namespace NORVOTOR.Data.Reporting
{
    public static class SpreadsheetReport
    {
        /// <summary>
        /// Loads the cells of the given spreadsheet into a data table.
        /// </summary>
        /// <param name="objectId">ObjectId of the spreadsheet</param>
        public static DataTable GetSpreadsheetReport(this PSEntities.PSEntities ctx, long objectId)
        {
            var db = ctx.PetroSIM_Objects;
            var db1 = ctx.PetroSIM_ObjectData;
            
            // The join gives one record per data attribute of a cell, so a cell with several
            // attributes yields several entries at the same address. The first ToArray runs the
            // query on the database, and CellValue is built afterwards in memory, because LINQ to
            // Entities cannot translate a constructor with arguments.
            var cells = (from cell in db
                          join cellData in db1 on cell.ObjectID equals cellData.ObjectID
                          where cell.ParentObject == objectId && cell.Type == "CellInfo"
                          select new
                              {
                                Address = cell.ObjectName,
                                Type = cellData.AttributeType,
                                TextValue = (cellData.AttributeType == "String") ? cellData.AttributeTextValue : null,
                                NumericValue = (cellData.AttributeType == "String") ? null : cellData.AttributeValue,
                                Units = (cellData.AttributeType == "String") ? null : cellData.AttributeUOM
                              })
                        .ToArray()
                        .Select(od => new CellValue(od.Address, od.Type, od.TextValue, od.NumericValue, od.Units))
                        .ToArray();

            // A spreadsheet with no CellInfo children gives zero rows and columns, so only the
            // Row column is created.
            var maxRow = cells.Select(c => c.Row).DefaultIfEmpty(0).Max();

            var maxCol = cells.Select(c => c.Column).DefaultIfEmpty(0).Max();

            var table = new DataTable();
            table.BeginLoadData();
            // Column 0 holds the row number, so spreadsheet column n sits at table index n,
            // matching the letters made by GetColumnLetter.
            table.Columns.Add("Row");
            for (int col = 1; col <= maxCol; col++)
                table.Columns.Add(CellValue.GetColumnLetter(col));

            for (int row = 1; row <= maxRow; row++)
            {
                // Rows with no cells are still added, holding only their number.
                var rowCells = cells.Where(c => c.Row == row).ToArray();

                var dataRow = table.NewRow();
                dataRow.BeginEdit();

                dataRow[0] = row;

                for (int col = 1; col <= maxCol; col++)
                {
                    // When several entries share an address, only the first one found is placed;
                    // an address with no cell gets null.
                    var cell = rowCells.Where(c => c.Column == col).FirstOrDefault();
                    dataRow[col] = cell;
                }

                dataRow.AcceptChanges();
                
                table.Rows.Add(dataRow);
            }

            table.AcceptChanges();

            return table;
        }

        private class CellValue
        {
            public CellValue(string address, string type, 
                string textValue, double? numericValue, string units)
            {
                var parts = this.ParseAddress(address);

                this.Row = parts.Item1;
                this.Column = parts.Item2;

                this.Text = textValue;
                
                // Text cells carry no numeric value, so Number stays null and ToString falls back
                // to Text.
                if (numericValue.HasValue)
                {
                    var pType = PropertyType.FindTypeByName(type);
                    this.Number = new PropertyValue(numericValue.Value, units, pType)
                    {
                        PreferredUnits = units
                    };
                }
            }

            public int Row { get; private set; }
            public int Column { get; private set; }
            public string Text { get; private set; }
            public PropertyValue Number { get; private set; }

            public override string ToString()
            {
                if (null != this.Number)
                    return this.Number.ToString();
                else
                    return this.Text;
            }

            /// <summary>
            /// Converts a 1-based column number to letters in bijective base 26: for 28, mod is 1,
            /// giving "B", and col becomes 1; then mod is 0, giving "A", so the result is "AB".
            /// Zero or a negative number yields an empty string.
            /// </summary>
            public static string GetColumnLetter(int col)
            {
                string result = String.Empty;

                int mod = 0;
                while (col > 0)
                {
                    mod = (col - 1) % 26;
                    col = (col - mod) / 26;
                    result = ((Char)('A' + mod)).ToString() + result;
                }

                return result;
            }

            /// <summary>
            /// Returns (row, column). The letters before the first digit give the column, read left
            /// to right in base 26 with A as 1, and the rest is parsed as the row: "AB12" gives
            /// column 1*26+2 = 28 and row 12. Int32.Parse throws if the remainder is not a number.
            /// </summary>
            private Tuple<int, int> ParseAddress(string address)
            {
                int colPart = 0;
                var colChars = address.TakeWhile(c => !Char.IsDigit(c));
                foreach (var c in colChars)
                    colPart = colPart * 26 + Char.ToUpper(c) - 'A' + 1;
                var colCharCount = colChars.Count();

                return new Tuple<int, int>(Int32.Parse(address.Substring(colCharCount)), colPart);
            }
        }
    }
}
