using System.Globalization;
using System.Threading;
using System.Xml.Linq;
using Velroren.Production.Ofm.Charts.Mapping.Wms;
using Xunit;

// OfmType fills its static per-type member cache on first construction, without a lock; both
// test classes construct OfmTypes, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velroren.Production.Ofm.Charts.Mapping.Tests
{
    /// <summary>
    /// WMS capabilities write numbers with a dot; a user whose culture takes the comma as its
    /// decimal mark must read the same values.
    /// </summary>
    public class DecimalPointReadingTests
    {
        [Fact]
        public void A_wms_bounding_box_reads_dot_decimals_in_a_comma_culture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var box = new WmsBoundingBox(XElement.Parse("<BoundingBox CRS=\"EPSG:4326\" minx=\"-0.5\" miny=\"51.25\" maxx=\"1.5\" maxy=\"52.75\"/>"));

                Assert.Equal(new[] { -0.5, 51.25, 1.5, 52.75 }, new[] { box.MinX, box.MinY, box.MaxX, box.MaxY });
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
