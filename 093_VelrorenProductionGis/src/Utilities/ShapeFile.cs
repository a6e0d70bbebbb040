using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace Velroren.Production.Gis.Utilities
{
    /// <summary>
    /// Reads an ESRI shapefile: the main file (.shp) record by record, the attribute table of its
    /// dBASE file (.dbf) and the well-known text of its projection file (.prj).
    /// </summary>
    public class ShapeFile
    {
        private const int FileCode = 9994;

        private readonly List<ShapeFileRecord> _records = new List<ShapeFileRecord>();

        /// <summary>
        /// The records read so far, in file order.
        /// </summary>
        public List<ShapeFileRecord> Records
        {
            get { return _records; }
        }

        /// <summary>
        /// Reads the 100-byte main file header, leaving the stream at the first record.
        /// </summary>
        /// <exception cref="FileFormatException">The stream is not a shapefile.</exception>
        public void ReadShapeFileHeader(Stream stream)
        {
            byte[] header = ReadBytes(stream, ShapeFileHeader.Length);
            if (ReadBigEndianInt32(header, 0) != FileCode)
            {
                throw new FileFormatException("Not a shapefile: the file code is not " + FileCode);
            }
        }

        /// <summary>
        /// Reads the next record and adds it to Records. Past the last record it throws an
        /// EndOfStreamException, which is an IOException.
        /// </summary>
        /// <exception cref="FileFormatException">The record's shape type is not one the reader knows.</exception>
        public ShapeFileRecord ReadShapeFileRecord(Stream stream)
        {
            byte[] recordHeader = ReadBytes(stream, 8);
            ShapeFileRecord record = new ShapeFileRecord();
            record.RecordNumber = ReadBigEndianInt32(recordHeader, 0);
            record.ContentLength = ReadBigEndianInt32(recordHeader, 4);
            byte[] content = ReadBytes(stream, record.ContentLength * 2);
            int shapeType = BitConverter.ToInt32(content, 0);
            // The Z and M kinds (11 to 28) are read as their plain kind: only X and Y are kept.
            record.ShapeType = shapeType < 30 ? shapeType % 10 : shapeType;
            switch (record.ShapeType)
            {
                case 0:
                    break;
                case ShapeFileRecord.SHAPE_TYPE_POINT:
                    record.Points.Add(ReadPoint(content, 4));
                    break;
                case ShapeFileRecord.SHAPE_TYPE_MULTI_POINT:
                    ReadPoints(record, content, 36, BitConverter.ToInt32(content, 36));
                    break;
                case ShapeFileRecord.SHAPE_TYPE_POLY_LINE:
                case ShapeFileRecord.SHAPE_TYPE_POLYGON:
                    int numberOfParts = BitConverter.ToInt32(content, 36);
                    for (int part = 0; part < numberOfParts; ++part)
                    {
                        record.Parts.Add(BitConverter.ToInt32(content, 44 + 4 * part));
                    }
                    ReadPoints(record, content, 40 + 4 * numberOfParts, BitConverter.ToInt32(content, 40));
                    break;
                default:
                    throw new FileFormatException("Shape type " + shapeType + " of record " + record.RecordNumber + " is not supported");
            }
            _records.Add(record);
            return record;
        }

        /// <summary>
        /// Reads the dBASE table and gives each record read so far its row, in file order.
        /// Numeric columns become doubles (empty ones DBNull), dates DateTime, logicals bool, the
        /// others trimmed text.
        /// </summary>
        public void ReadAttributes(string dbaseFileName)
        {
            using (FileStream stream = new FileStream(dbaseFileName, FileMode.Open, FileAccess.Read))
            {
                byte[] header = ReadBytes(stream, 32);
                int numberOfRecords = BitConverter.ToInt32(header, 4);
                int headerLength = BitConverter.ToInt16(header, 8);
                int recordLength = BitConverter.ToInt16(header, 10);
                byte[] descriptors = ReadBytes(stream, headerLength - 32);
                Encoding encoding = Encoding.GetEncoding(1252);

                DataTable table = new DataTable(Path.GetFileNameWithoutExtension(dbaseFileName));
                List<char> types = new List<char>();
                List<int> lengths = new List<int>();
                for (int offset = 0; offset + 32 <= descriptors.Length && descriptors[offset] != 0x0D; offset += 32)
                {
                    string name = encoding.GetString(descriptors, offset, 11).TrimEnd('\0', ' ');
                    char type = (char)descriptors[offset + 11];
                    types.Add(type);
                    lengths.Add(descriptors[offset + 16]);
                    table.Columns.Add(name, ColumnType(type));
                }

                for (int index = 0; index < numberOfRecords; ++index)
                {
                    byte[] data = ReadBytes(stream, recordLength);
                    DataRow row = table.NewRow();
                    int position = 1;
                    for (int column = 0; column < types.Count; ++column)
                    {
                        row[column] = ParseValue(types[column], encoding.GetString(data, position, lengths[column]).Trim());
                        position += lengths[column];
                    }
                    table.Rows.Add(row);
                    if (index < _records.Count)
                    {
                        _records[index].Attributes = row;
                    }
                }
            }
        }

        /// <summary>
        /// The projection file's well-known text, or an empty string when there is none.
        /// </summary>
        public string ReadWkt(string crsFileName)
        {
            return File.Exists(crsFileName) ? File.ReadAllText(crsFileName).Trim() : "";
        }

        private static Type ColumnType(char type)
        {
            switch (type)
            {
                case 'N':
                case 'F':
                    return typeof(double);
                case 'D':
                    return typeof(DateTime);
                case 'L':
                    return typeof(bool);
                default:
                    return typeof(string);
            }
        }

        private static object ParseValue(char type, string text)
        {
            switch (type)
            {
                case 'N':
                case 'F':
                    double number;
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? (object)number : DBNull.Value;
                case 'D':
                    DateTime date;
                    return DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? (object)date : DBNull.Value;
                case 'L':
                    return text.Length == 0 || text == "?" ? (object)DBNull.Value : "YyTt".IndexOf(text[0]) >= 0;
                default:
                    return text;
            }
        }

        private static void ReadPoints(ShapeFileRecord record, byte[] content, int offset, int numberOfPoints)
        {
            for (int index = 0; index < numberOfPoints; ++index)
            {
                record.Points.Add(ReadPoint(content, offset + 4 + 16 * index));
            }
        }

        private static System.Windows.Point ReadPoint(byte[] content, int offset)
        {
            return new System.Windows.Point(BitConverter.ToDouble(content, offset), BitConverter.ToDouble(content, offset + 8));
        }

        private static int ReadBigEndianInt32(byte[] bytes, int offset)
        {
            return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
        }

        private static byte[] ReadBytes(Stream stream, int count)
        {
            byte[] bytes = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(bytes, read, count - read);
                if (n == 0)
                {
                    throw new EndOfStreamException();
                }
                read += n;
            }
            return bytes;
        }
    }
}
