using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Utilities;
using Xunit;

namespace Velroren.Production.Gis.Tests
{
    public class ShapeFileAndGeometryTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "gis-" + Guid.NewGuid().ToString("N"));

        public ShapeFileAndGeometryTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private static void BigEndian(BinaryWriter writer, int value)
        {
            writer.Write(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
        }

        /// <summary>
        /// Writes a polyline shapefile: one record per list of parts, of the given shape type.
        /// </summary>
        private string WriteShapeFile(int shapeType, params double[][][] records)
        {
            string path = Path.Combine(_folder, "lines.shp");
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                BigEndian(writer, 9994);
                writer.Write(new byte[20]);
                BigEndian(writer, 0);
                writer.Write(1000);
                writer.Write(shapeType);
                writer.Write(new byte[64]);
                int number = 0;
                foreach (double[][] parts in records)
                {
                    int points = 0;
                    foreach (double[] part in parts) points += part.Length / 2;
                    int zBytes = shapeType == 13 ? 16 + 8 * points : 0;
                    int content = 4 + 32 + 8 + 4 * parts.Length + 16 * points + zBytes;
                    BigEndian(writer, ++number);
                    BigEndian(writer, content / 2);
                    writer.Write(shapeType);
                    writer.Write(new byte[32]);
                    writer.Write(parts.Length);
                    writer.Write(points);
                    int start = 0;
                    foreach (double[] part in parts) { writer.Write(start); start += part.Length / 2; }
                    foreach (double[] part in parts) foreach (double value in part) writer.Write(value);
                    writer.Write(new byte[zBytes]);
                }
            }
            return path;
        }

        private void WriteDbf(params object[][] rows)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(_folder, "lines.dbf"))))
            {
                writer.Write((byte)3);
                writer.Write(new byte[3]);
                writer.Write(rows.Length);
                writer.Write((short)(32 + 2 * 32 + 1));
                writer.Write((short)(1 + 8 + 10));
                writer.Write(new byte[20]);
                foreach (var column in new[] { new { Name = "NAME", Type = 'C', Length = 8 }, new { Name = "FLOW", Type = 'N', Length = 10 } })
                {
                    byte[] name = new byte[11];
                    Encoding.ASCII.GetBytes(column.Name).CopyTo(name, 0);
                    writer.Write(name);
                    writer.Write((byte)column.Type);
                    writer.Write(new byte[4]);
                    writer.Write((byte)column.Length);
                    writer.Write(new byte[15]);
                }
                writer.Write((byte)0x0D);
                foreach (object[] row in rows)
                {
                    writer.Write(Encoding.ASCII.GetBytes(" " + ((string)row[0]).PadRight(8) + ((string)row[1]).PadLeft(10)));
                }
            }
        }

        /// <summary>
        /// Reads the file the way the spatial file layer does: header, records until the stream
        /// ends, then the attribute table and the projection.
        /// </summary>
        private static ShapeFile Read(string path, out int bytesRead)
        {
            ShapeFile shapeFile = new ShapeFile();
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                shapeFile.ReadShapeFileHeader(stream);
                bytesRead = ShapeFileHeader.Length;
                try
                {
                    while (true)
                        bytesRead += (4 + shapeFile.ReadShapeFileRecord(stream).ContentLength) * 2;
                }
                catch (IOException)
                {
                }
            }
            return shapeFile;
        }

        [Fact]
        public void ShapeFileGivesRecordsWithTheirPartsAttributesAndProjection()
        {
            string path = WriteShapeFile(3,
                new[] { new double[] { 0, 0, 1, 1, 2, 0 } },
                new[] { new double[] { 5, 5, 6, 6 }, new double[] { 7, 7, 8, 8, 9, 7 } });
            WriteDbf(new object[] { "North", "12.5" }, new object[] { "South", "" });
            File.WriteAllText(Path.Combine(_folder, "lines.prj"), "GEOGCS[\"GCS_WGS_1984\"]");

            int bytesRead;
            ShapeFile shapeFile = Read(path, out bytesRead);
            shapeFile.ReadAttributes(path.Replace(".shp", ".dbf"));

            Assert.Equal(new FileInfo(path).Length, bytesRead);
            Assert.Equal(2, shapeFile.Records.Count);
            ShapeFileRecord second = shapeFile.Records[1];
            Assert.Equal(ShapeFileRecord.SHAPE_TYPE_POLY_LINE, second.ShapeType);
            Assert.Equal(new[] { 0, 2 }, second.Parts.ToArray());
            Assert.Equal(5, second.NumberOfPoints);
            Assert.Equal(new System.Windows.Point(9, 7), second.Points[4]);
            Assert.Equal("North", shapeFile.Records[0].Attributes["NAME"]);
            Assert.Equal(12.5, shapeFile.Records[0].Attributes["FLOW"]);
            Assert.Equal(DBNull.Value, second.Attributes["FLOW"]);
            Assert.Equal("GEOGCS[\"GCS_WGS_1984\"]", shapeFile.ReadWkt(path.Replace(".shp", ".prj")));
            Assert.Equal("", shapeFile.ReadWkt(Path.Combine(_folder, "none.prj")));
        }

        [Fact]
        public void ShapeFileReadsZLinesAsLinesAndRefusesOtherFiles()
        {
            int bytesRead;
            ShapeFile shapeFile = Read(WriteShapeFile(13, new[] { new double[] { 0, 0, 3, 4 } }), out bytesRead);
            Assert.Equal(ShapeFileRecord.SHAPE_TYPE_POLY_LINE, shapeFile.Records[0].ShapeType);
            Assert.Equal(new System.Windows.Point(3, 4), shapeFile.Records[0].Points[1]);

            string other = Path.Combine(_folder, "other.shp");
            File.WriteAllBytes(other, new byte[100]);
            using (FileStream stream = File.OpenRead(other))
                Assert.Throws<FileFormatException>(() => new ShapeFile().ReadShapeFileHeader(stream));
        }

        [Fact]
        public void TextTableBecomesPointsWithNumericAndTextFields()
        {
            string path = Path.Combine(_folder, "wells.csv");
            File.WriteAllLines(path, new[] { "Name;Longitude;Latitude;Rate", "W1;2.5;48.1;100", "W2;;48.2;7", "W3;3;47.9;12.5" });

            string memo;
            ShapeRecordSet set = GeneralMapUtilities.GetTextShapeRecordSet(path, out memo);

            Assert.Equal(2, set.Count);
            Assert.Contains("Row 3", memo);
            Assert.Equal(FieldType.DOUBLE, set.Fields.Find(f => f.Name == "Rate").Type);
            IShapeRecord last = (IShapeRecord)set.Get(1);
            Point point = (Point)last.GetValue(set.ShapeField);
            Assert.Equal(new[] { 3d, 47.9 }, new[] { point.X, point.Y });
            Assert.Equal(12.5, last.GetValue(set.Fields.Find(f => f.Name == "Rate")));

            File.WriteAllLines(path, new[] { "Name,Rate", "W1,3" });
            Assert.Null(GeneralMapUtilities.GetTextShapeRecordSet(path, out memo));
            Assert.Contains("no X and Y", memo);
        }

        [Fact]
        public void DouglasPeuckerKeepsOnlyPointsFartherThanTheTolerance()
        {
            List<Point> line = new List<Point> { new Point(0, 0), new Point(1, 0.05), new Point(2, 0), new Point(3, 2), new Point(4, 0) };
            List<Point> reduced = GeneralMapUtilities.DouglasPeuckerReduction(line, 0.1);
            Assert.Equal(new[] { 0d, 2, 3, 4 }, reduced.ConvertAll(p => p.X).ToArray());
        }

        [Fact]
        public void ExtentsIntersectOnlyWhereTheyOverlap()
        {
            Extent box = new Extent(0, 0, 10, 10);
            Assert.False(box.Intersects(new Extent(-30, -30, -20, -20)));
            Assert.True(box.Intersects(new Extent(5, 5, 15, 15)));
        }

        [Fact]
        public void PolygonExtentShrinksWhenAPointIsRemoved()
        {
            Polygon polygon = new Polygon();
            Point far = new Point(9, 9);
            foreach (Point point in new[] { new Point(0, 0), new Point(4, 0), far, new Point(0, 4) })
                polygon.AddPoint(point);
            // Cloning walks the polygon's point cursor to its end first.
            polygon.Clone();

            polygon.RemovePoint(far);

            Assert.Equal(new[] { 0d, 0d, 4d, 4d }, new[] { polygon.Extent.Minx, polygon.Extent.Miny, polygon.Extent.Maxx, polygon.Extent.Maxy });
        }

        [Fact]
        public void AreasLengthsAndNearestShapes()
        {
            PointCollection square = new PointCollection();
            Polygon polygon = new Polygon();
            foreach (double[] xy in new[] { new double[] { 0, 0 }, new double[] { 4, 0 }, new double[] { 4, 4 }, new double[] { 0, 4 } })
            {
                square.AddPoint(new Point(xy[0], xy[1]));
                polygon.AddPoint(new Point(xy[0], xy[1]));
            }
            Assert.Equal(16, GeneralMapUtilities.PolygonArea(square));
            Assert.Equal(16, GeneralMapUtilities.PolygonArea(square));

            PointCollection meridian = new PointCollection();
            meridian.AddPoint(new Point(10, 45));
            meridian.AddPoint(new Point(10, 46));
            Assert.Equal(111.2, GeneralMapUtilities.PolylineGeodeticLengthInKilometer(meridian), 1);

            Assert.True(GeneralMapUtilities.PointInPolygon(polygon, new Point(1, 3)));
            Assert.False(GeneralMapUtilities.PointInPolygon(polygon, new Point(5, 3)));

            PolyLine far = new PolyLine();
            far.AddPoint(new Point(10, 10));
            far.AddPoint(new Point(20, 10));
            int index = -1;
            IShape closest = GeneralMapUtilities.GetClosest(new List<IShape> { far, polygon }, new Point(6, 2), ref index);
            Assert.Same(polygon, closest);
            Assert.Equal(1, index);
            Assert.Equal(2, GeneralMapUtilities.DistanceFromPointToShape(new Point(6, 2), polygon));
        }
    }
}
