using System.Windows;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Services.Presentation;
using Velroren.Production.Engineering.Desktop.Utility;
using Velroren.Production.Engineering.GISNetwork.Shape;
using Point = System.Windows.Point;
using Xunit;

namespace Velroren.Production.Engineering.Desktop.Tests
{
    /// <summary>
    /// The geometry the layout rules place items with: NetworkLayoutUtility maps between the
    /// schematic and geographic extents (LogicalNodeSyncToGeographicRule, GeographicSyncToLogicalRule,
    /// NetworkEquipmentLocationService), LayoutPresentationHelper fits a network into a new extent
    /// (RelocateAction, LogicalToGeographicAction, GeographicToLogicalAction).
    /// </summary>
    public class NetworkLayoutTests
    {
        [Fact]
        public void APointMapsOntoTheOtherExtentAxisByAxisAndToTheMiddlePlusTheOffsetWhereTheSourceHasNoSpan()
        {
            var schematic = new GeographicExtent(null, 0, 0, 10, 20);
            var map = new GeographicExtent(null, 100, 50, 300, 90);
            var point = NetworkLayoutUtility.Project(new GeographicPoint(5, 5), schematic, map, 1000, -1000);
            Assert.Equal(200, point.X, 9);
            Assert.Equal(60, point.Y, 9);

            // A schematic extent that is a vertical line: x goes to the map's middle, moved by the
            // offset the node sync gives so that it does not land on what is there.
            var line = new GeographicExtent(null, 4, 0, 4, 20);
            point = NetworkLayoutUtility.Project(new GeographicPoint(4, 10), line, map, 1000, -1000);
            Assert.Equal(1200, point.X, 9);
            Assert.Equal(70, point.Y, 9);
        }

        [Fact]
        public void AnExtentStartsAtTheFirstPlacedPointAndGrowsByEachLaterOne()
        {
            var extent = new GeographicExtent(LayoutExtent.Unknown);
            NetworkLayoutUtility.AdjustLogicalNetworkLayoutExtent(extent, double.NaN, 3);
            Assert.True(extent.HasInfinityOrNaN());

            NetworkLayoutUtility.AdjustLogicalNetworkLayoutExtent(extent, 5, 7);
            Assert.True(NetworkLayoutUtility.IsExtentAPoint(extent));
            Assert.Equal(new[] { 5.0, 7, 5, 7 }, new[] { extent.Minx, extent.Miny, extent.Maxx, extent.Maxy });

            NetworkLayoutUtility.AdjustGeographicalNetworkLayoutExtent(extent, -1, 9);
            Assert.False(NetworkLayoutUtility.IsExtentAPoint(extent));
            Assert.Equal(new[] { -1.0, 7, 5, 9 }, new[] { extent.Minx, extent.Miny, extent.Maxx, extent.Maxy });
        }

        [Fact]
        public void AnExtentWithoutSpanIsWidenedAroundItsMiddleBeforePointsAreMappedOntoIt()
        {
            var point = new GeographicExtent(null, 10, 20, 10, 20);
            NetworkLayoutUtility.ExpandLayoutExtentIfNeeded(point);
            Assert.Equal(new[] { -40.0, -30, 60, 70 }, new[] { point.Minx, point.Miny, point.Maxx, point.Maxy });

            // A horizontal line is widened by its own length.
            var line = new GeographicExtent(null, 0, 5, 40, 5);
            NetworkLayoutUtility.ExpandLayoutExtentIfNeeded(line);
            Assert.Equal(new[] { 0.0, -15, 40, 25 }, new[] { line.Minx, line.Miny, line.Maxx, line.Maxy });

            var unknown = new GeographicExtent(LayoutExtent.Unknown);
            NetworkLayoutUtility.ExpandLayoutExtentIfNeeded(unknown);
            Assert.Equal(double.PositiveInfinity, unknown.Minx);
        }

        [Fact]
        public void ANodeIsPlacedAtTheGivenDistanceAlongTheBearingOfItsSchematicPosition()
        {
            // The node sync places the second node 1000 map units from the first, in the
            // direction the schematic leads from the first to the second.
            NetworkLayoutUtility.ProjectToSameAngleWithDefaultDistance(new Point(0, 0), new Point(3, 4), new Point(10, 10), out var x, out var y, 1000);
            Assert.Equal(610, x, 9);
            Assert.Equal(810, y, 9);
            Assert.Equal(5, NetworkLayoutUtility.GetDistanceBetween(new Point(1, 1), new Point(4, 5)), 9);
        }

        [Fact]
        public void RelocationScalesIntoTheTargetExtentCentresWhatHasNoSpanAndNeedsATarget()
        {
            IExtent from = new Extent(0, 0, 10, 10);
            IExtent to = new Extent(100, 200, 300, 600);
            Assert.True(LayoutPresentationHelper.Project(5, 2.5, from, to, out var x, out var y));
            Assert.Equal(200, x, 9);
            Assert.Equal(300, y, 9);

            // All nodes at one place: they go to the middle of the target, not to its corner.
            Assert.True(LayoutPresentationHelper.Project(7, 7, new Extent(7, 7, 7, 7), to, out x, out y));
            Assert.Equal(200, x, 9);
            Assert.Equal(400, y, 9);

            Assert.False(LayoutPresentationHelper.Project(5, 5, from, null, out x, out y));
            Assert.True(double.IsNaN(x) && double.IsNaN(y));
        }
    }
}
