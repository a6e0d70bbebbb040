// Written for this build: the first commit's shapefile converter reads shapes through these
// helpers but no part holds them. They read the Esri shapefile (.shp) and its dBASE table (.dbf)
// side by side: a header from each, then one shape record with its row of attributes at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using Infragistics.Controls.Maps;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeFile
{
    /// <summary>What the headers of a shapefile and its table say: the bounds and the table's fields.</summary>
    public class Header
    {
        public int ShapeType { get; set; }

        /// <summary>The bounds of all shapes (x from the left, y upwards from the bottom).</summary>
        public Rect Bounds { get; set; }

        public int RecordCount { get; set; }

        public List<Tuple<string, char, int>> Fields { get; } = new List<Tuple<string, char, int>>();
    }

    /// <summary>Reads shapefile headers and records.</summary>
    internal static class OfmShapeFileUtil
    {
        private const int ShapefileCode = 9994;

        /// <summary>
        /// Reads the 100-byte shapefile header and the table's header and field descriptors, so
        /// both readers stand at their first record. Null when the shapefile is not one.
        /// </summary>
        public static Header ReadHeader(BinaryReader shpReader, BinaryReader dbfReader)
        {
            if (ReadBigEndian(shpReader) != ShapefileCode)
            {
                return null;
            }

            shpReader.BaseStream.Seek(32, SeekOrigin.Begin);
            var header = new Header { ShapeType = shpReader.ReadInt32() };
            var minX = shpReader.ReadDouble();
            var minY = shpReader.ReadDouble();
            var maxX = shpReader.ReadDouble();
            var maxY = shpReader.ReadDouble();
            header.Bounds = new Rect(new Point(minX, minY), new Point(maxX, maxY));
            shpReader.BaseStream.Seek(100, SeekOrigin.Begin);

            if (dbfReader != null)
            {
                dbfReader.ReadByte(); // version
                dbfReader.ReadBytes(3); // date of the last update
                header.RecordCount = dbfReader.ReadInt32();
                var headerLength = dbfReader.ReadInt16();
                dbfReader.ReadInt16(); // record length
                dbfReader.ReadBytes(20);
                while (dbfReader.BaseStream.Position < headerLength - 1)
                {
                    var descriptor = dbfReader.ReadBytes(32);
                    if (descriptor.Length < 32 || descriptor[0] == 0x0D)
                    {
                        break;
                    }

                    var name = Encoding.ASCII.GetString(descriptor, 0, 11).TrimEnd('\0', ' ');
                    header.Fields.Add(Tuple.Create(name, (char)descriptor[11], (int)descriptor[16]));
                }

                dbfReader.BaseStream.Seek(headerLength, SeekOrigin.Begin);
            }

            return header;
        }

        /// <summary>
        /// Reads the next shape (its parts, each a list of points) and the table's next row into
        /// the record's fields. Null shapes give a record with no points.
        /// </summary>
        public static ShapefileRecord ReadShape(Header header, BinaryReader shpReader, BinaryReader dbfReader)
        {
            ReadBigEndian(shpReader); // record number
            var contentLength = ReadBigEndian(shpReader) * 2;
            var start = shpReader.BaseStream.Position;
            var record = new ShapefileRecord();
            var shapeType = shpReader.ReadInt32();
            switch (shapeType % 10)
            {
                case 1: // point
                    record.Points.Add(new List<Point> { new Point(shpReader.ReadDouble(), shpReader.ReadDouble()) });
                    break;
                case 8: // multipoint
                    shpReader.ReadBytes(32);
                    var count = shpReader.ReadInt32();
                    for (var i = 0; i < count; i++)
                    {
                        record.Points.Add(new List<Point> { new Point(shpReader.ReadDouble(), shpReader.ReadDouble()) });
                    }

                    break;
                case 3: // polyline
                case 5: // polygon
                    shpReader.ReadBytes(32);
                    var partCount = shpReader.ReadInt32();
                    var pointCount = shpReader.ReadInt32();
                    var parts = new int[partCount + 1];
                    for (var i = 0; i < partCount; i++)
                    {
                        parts[i] = shpReader.ReadInt32();
                    }

                    parts[partCount] = pointCount;
                    for (var part = 0; part < partCount; part++)
                    {
                        var points = new List<Point>();
                        for (var i = parts[part]; i < parts[part + 1]; i++)
                        {
                            points.Add(new Point(shpReader.ReadDouble(), shpReader.ReadDouble()));
                        }

                        record.Points.Add(points);
                    }

                    break;
            }

            // Measures and heights (the M and Z kinds) are skipped.
            shpReader.BaseStream.Seek(start + contentLength, SeekOrigin.Begin);
            ReadRow(header, dbfReader, record);
            return record;
        }

        private static void ReadRow(Header header, BinaryReader dbfReader, ShapefileRecord record)
        {
            if (dbfReader == null || dbfReader.BaseStream.Position >= dbfReader.BaseStream.Length)
            {
                return;
            }

            dbfReader.ReadByte(); // deletion flag
            foreach (var field in header.Fields)
            {
                var text = Encoding.Default.GetString(dbfReader.ReadBytes(field.Item3)).Trim();
                object value = text;
                if ((field.Item2 == 'N' || field.Item2 == 'F') && double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var number))
                {
                    value = number;
                }

                record.Fields[field.Item1] = value;
            }
        }

        private static int ReadBigEndian(BinaryReader reader)
        {
            var bytes = reader.ReadBytes(4);
            Array.Reverse(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }
    }
}
