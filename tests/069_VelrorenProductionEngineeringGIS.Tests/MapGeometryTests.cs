using System.Collections.Generic;
using Moq;
using Velroren.Ocean.Coordinates;
using Velroren.Production.Engineering.GISNetwork.Data;
using Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Xunit;

namespace Velroren.Production.Engineering.GISNetwork.Tests
{
    /// <summary>
    /// The map's points and their conversion between coordinate systems through the Ocean
    /// coordinate service, which runs here as a stand-in.
    /// </summary>
    public class MapGeometryTests
    {
        [Fact]
        public void PointsEqualWithinTheToleranceAreOneKey()
        {
            var points = new HashSet<Point> { new Point(500000.0, 4000000.0), new Point(500000.001, 4000000.0) };

            Assert.Single(points);
            Assert.Contains(new Point(500000.0, 4000000.001), points);
        }

        [Fact]
        public void AConversionWhoseFirstStepFailsGivesTheShapesBackWithTheError()
        {
            // A source whose step to its reference fails, then the reference-to-reference and
            // reference-to-target steps, which succeed.
            var source = Crs("Test_Source", "990001");
            var reference = Crs("Test_Reference", "990002");
            var target = Crs("Test_Target", "990003");
            source.Setup(x => x.ReferenceCoordSys).Returns(reference.Object);
            reference.Setup(x => x.ReferenceCoordSys).Returns(reference.Object);
            target.Setup(x => x.ReferenceCoordSys).Returns(reference.Object);

            var service = new Mock<ICoordinateService>();
            foreach (var crs in new[] { source, reference, target })
            {
                var found = crs.Object;
                service.Setup(x => x.GetCoordinateReferenceSystem(It.Is<string>(m => m.EndsWith(found.AuthorityCode.Code)), out found)).Returns(new ReturnStatus(ReturnStatusCode.Ok, null));
            }
            ICoordinateOperation operation = Mock.Of<ICoordinateOperation>(), none = null;
            service.Setup(x => x.CreateOperation(reference.Object, It.IsAny<ICoordinateReferenceSystem>(), PrePostUnitConversions.None, out operation)).Returns(new ReturnStatus(ReturnStatusCode.Ok, null));
            service.Setup(x => x.CreateOperation(source.Object, reference.Object, PrePostUnitConversions.None, out none)).Returns(new ReturnStatus(ReturnStatusCode.Error, "no datum shift"));

            var saved = MapUtilities._crsService;
            MapUtilities._crsService = service.Object;
            try
            {
                var shapes = new List<IShape> { new Point(500000.0, 4000000.0) };
                string message;
                var converted = MapUtilities.ConvertData(shapes, new CoordinateSystem(990001), new CoordinateSystem(990003), out message);

                Assert.Same(shapes, converted);
                Assert.Contains("Test_Source", message);
            }
            finally
            {
                MapUtilities._crsService = saved;
            }
        }

        private static Mock<ICoordinateReferenceSystem> Crs(string name, string code)
        {
            var crs = new Mock<ICoordinateReferenceSystem>();
            crs.Setup(x => x.Name).Returns(name);
            crs.Setup(x => x.AuthorityCode).Returns(new AuthorityCode("EPSG", code));
            return crs;
        }
    }
}
