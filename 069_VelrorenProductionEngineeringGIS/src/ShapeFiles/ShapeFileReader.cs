using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf;
using Velroren.Production.Engineering.GISNetwork.Data;

namespace Velroren.Production.Engineering.GISNetwork.ShapeFiles
{
    /// <summary>The outcome of reading a shape file: the file, or the errors that stopped it.</summary>
    public class ShapeFileReaderResult
    {
        public ShapeFile ShapeFile { get; internal set; }

        public List<string> ErrorMessages { get; } = new List<string>();

        public List<string> WarningMessages { get; } = new List<string>();

        public bool IsSuccessful => ShapeFile != null && ErrorMessages.Count == 0;
    }

    /// <summary>
    /// Reads a shape file (the .shp with its .dbf attributes and .prj projection beside it) into a
    /// <see cref="ShapeFile"/>, through the shapefile reader of NetTopologySuite.
    /// </summary>
    public class ShapeFileReader
    {
        private const int FileCode = 9994;
        private const int FileVersion = 1000;
        private readonly string shapeFileFullPath;

        public ShapeFileReader(string shapeFileFullPath)
        {
            this.shapeFileFullPath = shapeFileFullPath;
        }

        public ShapeFileReaderResult ReadShapeFile()
        {
            var result = new ShapeFileReaderResult();
            try
            {
                result.ShapeFile = Read();
            }
            catch (Exception ex)
            {
                result.ErrorMessages.Add(ex.Message);
            }
            return result;
        }

        private ShapeFile Read()
        {
            var shapeType = (int)Shapefile.GetShapeType(shapeFileFullPath);
            using (var reader = Shapefile.OpenRead(shapeFileFullPath))
            {
                var table = new DataTable();
                foreach (var field in reader.Fields)
                {
                    table.Columns.Add(field.Name, ColumnType(field.FieldType));
                }

                var records = new Collection<ShapeFileRecord>();
                while (reader.Read(out var deleted))
                {
                    if (deleted) continue;
                    var row = table.NewRow();
                    foreach (var field in reader.Fields)
                    {
                        row[field.Name] = field.Value == null ? DBNull.Value : Convert.ChangeType(field.Value, table.Columns[field.Name].DataType);
                    }
                    table.Rows.Add(row);
                    records.Add(CreateRecord(records.Count + 1, (ShapeFileType)shapeType, reader.Geometry, table.Columns.Count > 0 ? row : null));
                }

                var box = reader.BoundingBox;
                return new ShapeFile
                {
                    FileHeader = new ShapeFileHeader
                    {
                        FileCode = FileCode,
                        Version = FileVersion,
                        ShapeType = shapeType,
                        FileLength = (int)(new FileInfo(shapeFileFullPath).Length / 2),
                        XMin = box.MinX, YMin = box.MinY, XMax = box.MaxX, YMax = box.MaxY
                    },
                    Records = records,
                    AttributeColumns = table.Columns.Cast<DataColumn>().ToArray(),
                    Wkt = reader.Projection,
                    Crs = GetCoordinateSystem(reader.Projection)
                };
            }
        }

        private static ShapeFileRecord CreateRecord(int number, ShapeFileType shapeType, Geometry geometry, DataRow attributes)
        {
            var points = new List<System.Windows.Point>();
            var parts = new List<int>();
            var lines = geometry is Polygon polygon
                ? new Geometry[] { polygon.ExteriorRing }.Concat(polygon.InteriorRings)
                : Enumerable.Range(0, geometry.NumGeometries).Select(geometry.GetGeometryN);
            foreach (var part in lines.SelectMany(g => g is Polygon p ? new Geometry[] { p.ExteriorRing }.Concat(p.InteriorRings) : new[] { g }))
            {
                parts.Add(points.Count);
                points.AddRange(part.Coordinates.Select(c => new System.Windows.Point(c.X, c.Y)));
            }
            return new ShapeFileRecord(number, shapeType, points, parts, attributes);
        }

        private static Type ColumnType(DbfType type)
        {
            switch (type)
            {
                case DbfType.Numeric:
                case DbfType.Float:
                    return typeof(double);
                case DbfType.Date:
                    return typeof(DateTime);
                case DbfType.Logical:
                    return typeof(bool);
                default:
                    return typeof(string);
            }
        }

        /// <summary>
        /// The map's coordinate system for the projection file's text: Web Mercator and WGS 84 by
        /// their names, any other by its text alone; a file without projection is taken as WGS 84.
        /// </summary>
        private static ICoordinateSystem GetCoordinateSystem(string wkt)
        {
            if (string.IsNullOrWhiteSpace(wkt)) return CoordinateSystem.GetWgs84();
            var text = wkt.Replace(' ', '_').ToUpperInvariant();
            if (text.Contains("WEB_MERCATOR") || text.Contains("PSEUDO-MERCATOR") || text.Contains("POPULAR_VISUALISATION")) return CoordinateSystem.GetWebMercator();
            if (text.StartsWith("GEOGCS") && (text.Contains("WGS_1984") || text.Contains("WGS_84"))) return CoordinateSystem.GetWgs84();
            return new CoordinateSystem(CoordinateSystem.UNKNOWNCODE, wkt);
        }
    }
}
