using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Northwoods.Go;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Xunit;

namespace Velroren.Production.Engineering.LogicalNetwork.Tests
{
    public class DiagramTests
    {
        private static readonly DurableId MeasurementPointId = new DurableId("Model", "NodalMeasurementPoint;Id;3");

        /// <summary>
        /// A nodal point (an analysis point placed on equipment) is built as a callout: its icon,
        /// its label under the icon, and a stroke from the icon to the port it is anchored to.
        /// </summary>
        [Fact]
        public void A_nodal_point_is_built_as_a_callout_pointing_at_its_anchor()
        {
            var callout = new NodalPointCallout(MeasurementPointId, "NP-1");
            var document = new GoDocument();
            document.Add(callout);

            Assert.Same(document, callout.Document);
            Assert.Equal(MeasurementPointId, callout.DurableId);
            Assert.Equal("NP-1", callout.Text);
            // The icon's bitmap comes from the desktop's resource service, which no test starts.
            Assert.Contains(callout.Image, callout);
            Assert.Equal(callout.Image.Size, callout.BaseSize);
            Assert.Same(callout.Arrow, callout.First());

            var anchor = new GoRectangle { Bounds = new RectangleF(100, 50, 10, 10) };
            document.Add(anchor);
            callout.Anchor = anchor;
            callout.LayoutChildren(null);

            Assert.Equal(callout.Image.Center, callout.Arrow.GetPoint(0));
            Assert.Equal(new PointF(105, 55), callout.Arrow.GetPoint(1));

            callout.UpdateNodalPointText("NP-2");
            Assert.Equal("NP-2", callout.Text);
        }

        /// <summary>
        /// A nodal point copied on the diagram (as copy and paste does) draws its stroke from its
        /// own icon, not from the icon of the callout it was copied from.
        /// </summary>
        [Fact]
        public void A_copied_nodal_point_points_from_its_own_icon()
        {
            var callout = new NodalPointCallout(MeasurementPointId, "NP-1");
            var copy = (NodalPointCallout)callout.CopyObject(new GoCopyDictionary());

            Assert.Contains(copy.Image, copy);
            Assert.DoesNotContain(callout.Image, copy);

            copy.Image.Center = new PointF(40, 20);
            copy.Anchor = new GoRectangle { Bounds = new RectangleF(100, 50, 10, 10) };
            copy.LayoutChildren(null);

            Assert.Equal(new PointF(40, 20), copy.Arrow.GetPoint(0));
        }

        /// <summary>
        /// Equipment nodes and connection links are built on the diagram's canvas, which holds WPF
        /// types (its view, and the data object of an item being inserted). Mono has no WPF, so
        /// the canvas can't be made here: this is where building the diagram from model items
        /// stops.
        /// </summary>
        [Fact]
        public void Building_nodes_and_links_stops_at_the_canvas_under_Mono()
        {
            var exception = Record.Exception(() => new Canvas(null, true));

            Assert.True(exception is TypeLoadException || exception is FileNotFoundException, exception?.ToString() ?? "no exception");
            Assert.Contains("Presentation", exception.Message);
        }
    }
}
