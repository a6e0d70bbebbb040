using System;
using System.IO;
using System.Linq;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using Velroren.Production.Engineering.GISNetwork.ShapeFiles;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Xunit;

namespace Velroren.Production.Engineering.GISNetwork.Tests
{
    /// <summary>
    /// The network import from a polyline shape file, as the map's import dialog runs it: the file
    /// is read and checked, its columns are offered to the import settings, and the builder then
    /// makes the network's items. A network needs a model made through 076, whose data source can't
    /// start here (its metamodel is not built), and the dialog's settings need WPF.
    /// </summary>
    public class ShapeFileImportTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "069-shapefile-" + Guid.NewGuid().ToString("N"));

        public ShapeFileImportTests()
        {
            Directory.CreateDirectory(folder);
        }

        [Fact]
        public void APolylineShapeFileIsReadCheckedAndItsColumnsOffered()
        {
            var path = Write("lines.shp",
                Line("FL-1", 0.15, new Coordinate(0, 0), new Coordinate(1000, 0)),
                Line("FL-2", 0.1, new Coordinate(1000, 0), new Coordinate(1000, 800), new Coordinate(1500, 900)));

            var read = new ShapeFileReader(path).ReadShapeFile();
            Assert.True(read.IsSuccessful, string.Join(";", read.ErrorMessages));
            var shapeFile = read.ShapeFile;
            Assert.Equal(new[] { 2, 3 }, shapeFile.Records.Select(r => r.Points.Count).ToArray());
            Assert.Equal(new[] { "FL-1", "FL-2" }, shapeFile.Records.Select(r => (string)r.Attributes["Name"]).ToArray());
            Assert.Equal(new System.Windows.Point(1500, 900), shapeFile.Records[1].Points.Last());

            string error;
            Assert.True(ShapeFileNetworkBuilder.CanImport(shapeFile, out error));
            var builder = new ShapeFileNetworkBuilder(null, shapeFile, null, null, null);
            Assert.Equal(new[] { "Name" }, builder.GetAttributeNamesByType(typeof(string)));
            Assert.Equal(new[] { "Diameter" }, builder.GetAttributeNamesByType(typeof(double)));

            // The dialog reads the file the same way and offers its columns to the import settings'
            // view model, whose base (086's property view models) has WPF-typed members that Mono
            // can't load: under Mono the dialog stops there.
            var dialog = new ImportShapeFileNetworkViewModel(null);
            var stop = Assert.Throws<TypeLoadException>(() => dialog.FilePath = path);
            Assert.Contains("ImportShapeFileNetworkSettingsViewModel", stop.Message);
        }

        [Fact]
        public void AShapeFileOfPointsIsRefused()
        {
            var attributes = new AttributesTable { { "Name", "W-1" } };
            var path = Path.Combine(folder, "wells.shp");
            Shapefile.WriteAllFeatures(new[] { new Feature(new Point(10, 20), attributes) }, path);

            var shapeFile = new ShapeFileReader(path).ReadShapeFile().ShapeFile;
            string error;
            Assert.False(ShapeFileNetworkBuilder.CanImport(shapeFile, out error));
            Assert.Contains("Point", error);
        }

        private string Write(string name, params Feature[] features)
        {
            var path = Path.Combine(folder, name);
            Shapefile.WriteAllFeatures(features, path);
            return path;
        }

        private static Feature Line(string name, double diameter, params Coordinate[] points)
        {
            return new Feature(new LineString(points), new AttributesTable { { "Name", name }, { "Diameter", diameter } });
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }
    }
}
