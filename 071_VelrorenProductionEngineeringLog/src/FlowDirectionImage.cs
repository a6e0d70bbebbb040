using System.Drawing;
using System.Drawing.Drawing2D;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>The arrow a link shows its calculated flow direction with; the link turns and places it.</summary>
    public class FlowDirectionImage : RotatedImage
    {
        internal FlowDirectionImage(Canvas canvas)
            : base(canvas)
        {
            Image = MakeArrow();
            Selectable = false;
        }

        /// <summary>A right-pointing arrow head, 12 by 12 pixels.</summary>
        private static Image MakeArrow()
        {
            var bitmap = new Bitmap(12, 12);
            using (var g = Graphics.FromImage(bitmap))
            using (var path = new GraphicsPath())
            {
                path.AddPolygon(new[] { new PointF(0, 0), new PointF(12, 6), new PointF(0, 12) });
                g.FillPath(Brushes.RoyalBlue, path);
            }

            return bitmap;
        }
    }
}
