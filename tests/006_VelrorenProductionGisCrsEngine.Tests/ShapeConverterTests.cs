using System.Collections.Generic;
using System.Runtime.Serialization;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;
using Xunit;

namespace Velroren.Production.Gis.CrsEngine.Tests
{
    /// <summary>
    /// The native projection library (pe.dll) can't be had here, so the converter is made without
    /// its constructor, which loads that library, and only paths that never call it are run: a
    /// missing system, and a source system with no code and no WKT.
    /// </summary>
    public class ShapeConverterTests
    {
        private static ShapeConverter Converter()
        {
            return (ShapeConverter)FormatterServices.GetUninitializedObject(typeof(ShapeConverter));
        }

        [Fact]
        public void WithoutSystemsTheCallersListComesBack()
        {
            List<IShape> shapes = new List<IShape> { new Point(1, 2) };

            Assert.Same(shapes, Converter().Convert(shapes, null, CoordinateSystem.GetWgs84()));
        }

        [Fact]
        public void EachKindOfShapeIsRebuiltInTheTargetSystemAndOthersAreDropped()
        {
            ICoordinateSystem unresolved = new CoordinateSystem();
            ICoordinateSystem target = CoordinateSystem.GetWebMercator();
            Point point = new Point(1, 2);
            Polygon polygon = new Polygon();
            polygon.AddPoint(new Point(0, 0));
            polygon.AddPoint(new Point(3, 0));
            polygon.AddPoint(new Point(3, 4));
            PolyLine line = new PolyLine();
            line.AddPoint(new Point(5, 6));
            line.AddPoint(new Point(7, 8));
            Extent extent = new Extent(unresolved, -1, -2, 3, 4);

            List<IShape> converted = Converter().Convert(
                new List<IShape> { point, polygon, line, extent, new PointLocator() }, unresolved, target);

            // The source system is unresolved, so no point is converted and each shape keeps it.
            Assert.Equal(4, converted.Count);
            Assert.Same(point, converted[0]);
            IPolygon newPolygon = Assert.IsAssignableFrom<IPolygon>(converted[1]);
            Assert.Equal(3, newPolygon.GetPoints().Count);
            Assert.Same(unresolved, newPolygon.Crs);
            IPolyLine newLine = Assert.IsAssignableFrom<IPolyLine>(converted[2]);
            Assert.Equal(new[] { 5d, 7d }, new[] { newLine.GetPoints().GetPoint(0).X, newLine.GetPoints().GetPoint(1).X });
            Assert.Same(unresolved, newLine.Crs);
            IExtent newExtent = Assert.IsAssignableFrom<IExtent>(converted[3]);
            Assert.Equal(new[] { -1d, -2d, 3d, 4d }, new[] { newExtent.Minx, newExtent.Miny, newExtent.Maxx, newExtent.Maxy });
            Assert.Same(unresolved, newExtent.Crs);
        }
    }
}
