using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ExcelDataReader;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Utilities
{
    /// <summary>
    /// Reads point data from a table whose first row names the columns: a delimited text file or
    /// the first sheet of a workbook. The X and Y columns (X/Y, Longitude/Latitude, Lon/Lat or
    /// Easting/Northing) give each row's point in WGS84; every other column becomes a field,
    /// numeric when all its values are numbers.
    /// </summary>
    public static partial class GeneralMapUtilities
    {
        private static readonly string[] XNames = { "x", "longitude", "lon", "long", "easting" };
        private static readonly string[] YNames = { "y", "latitude", "lat", "northing" };

        /// <summary>
        /// The points of a tab, semicolon or comma separated text file; null, with the reason in
        /// memo, when it can't be read.
        /// </summary>
        public static ShapeRecordSet GetTextShapeRecordSet(string filePath, out string memo)
        {
            List<object[]> rows;
            try
            {
                string[] lines = File.ReadAllLines(filePath).Where(l => l.Trim().Length > 0).ToArray();
                char delimiter = lines.Length == 0 ? ',' : new[] { '\t', ';', ',' }.FirstOrDefault(d => lines[0].IndexOf(d) >= 0);
                rows = lines.Select(l => (object[])l.Split(delimiter).Select(v => v.Trim().Trim('"')).ToArray()).ToList();
            }
            catch (Exception e)
            {
                memo = "Cannot read " + filePath + ": " + e.Message;
                return null;
            }
            return GetTableShapeRecordSet(filePath, rows, out memo);
        }

        /// <summary>
        /// The points of the first sheet of an .xls or .xlsx workbook; null, with the reason in
        /// memo, when it can't be read.
        /// </summary>
        public static ShapeRecordSet GetExcelShapeRecordSet(string filePath, out string memo)
        {
            List<object[]> rows = new List<object[]>();
            try
            {
                using (FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
                using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            catch (Exception e)
            {
                memo = "Cannot read " + filePath + ": " + e.Message;
                return null;
            }
            return GetTableShapeRecordSet(filePath, rows, out memo);
        }

        private static ShapeRecordSet GetTableShapeRecordSet(string filePath, List<object[]> rows, out string memo)
        {
            memo = null;
            if (rows.Count < 2)
            {
                memo = filePath + " has no data rows below its header";
                return null;
            }
            string[] names = rows[0].Select(n => Convert.ToString(n, CultureInfo.InvariantCulture).Trim()).ToArray();
            int xColumn = FindColumn(names, XNames), yColumn = FindColumn(names, YNames);
            if (xColumn < 0 || yColumn < 0)
            {
                memo = filePath + " has no X and Y (or longitude and latitude) columns";
                return null;
            }
            List<object[]> data = rows.Skip(1).ToList();
            Field shapeField = new Field { Name = "Shape", Type = FieldType.SHAPE };
            List<Field> fields = new List<Field>();
            for (int column = 0; column < names.Length; ++column)
            {
                if (column != xColumn && column != yColumn)
                {
                    bool numeric = data.All(r => column >= r.Length || IsEmpty(r[column]) || ToDouble(r[column]).HasValue);
                    fields.Add(new Field { Name = names[column], Type = numeric ? FieldType.DOUBLE : FieldType.STRING });
                }
            }

            ShapeRecordSet shapeRecordSet = new ShapeRecordSet();
            shapeRecordSet.Id = Path.GetFileNameWithoutExtension(filePath);
            int line = 1;
            foreach (object[] row in data)
            {
                ++line;
                double? x = xColumn < row.Length ? ToDouble(row[xColumn]) : null;
                double? y = yColumn < row.Length ? ToDouble(row[yColumn]) : null;
                if (!x.HasValue || !y.HasValue)
                {
                    memo = (memo == null ? "" : memo + "\n") + "Row " + line + " has no point and is left out";
                    continue;
                }
                ShapeRecord record = new ShapeRecord();
                record.SetValue(shapeField, new Point(x.Value, y.Value, CoordinateSystem.GetWgs84()));
                int fieldIndex = 0;
                for (int column = 0; column < names.Length; ++column)
                {
                    if (column == xColumn || column == yColumn)
                        continue;
                    Field field = fields[fieldIndex++];
                    object value = column < row.Length ? row[column] : null;
                    record.SetValue(field, field.Type == FieldType.DOUBLE ? (object)ToDouble(value) : Convert.ToString(value, CultureInfo.InvariantCulture));
                }
                shapeRecordSet.Add(record);
            }
            return shapeRecordSet.Count > 0 ? shapeRecordSet : null;
        }

        private static int FindColumn(string[] names, string[] candidates)
        {
            foreach (string candidate in candidates)
            {
                int index = Array.FindIndex(names, n => string.Equals(n, candidate, StringComparison.OrdinalIgnoreCase));
                if (index >= 0)
                    return index;
            }
            return -1;
        }

        private static bool IsEmpty(object value)
        {
            return value == null || value is DBNull || Convert.ToString(value, CultureInfo.InvariantCulture).Trim().Length == 0;
        }

        private static double? ToDouble(object value)
        {
            if (value is double)
                return (double)value;
            double number;
            return !IsEmpty(value) && double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : (double?)null;
        }
    }
}
