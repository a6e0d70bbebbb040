/*
 * Holds a viewport's size and derives its centre by halving width and height. For example, 800
 * wide and 600 high gives a centre at (400, 300).
 */
using System.Windows;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal class ViewPort
    {
        public int Height { get; set; }
        public int Width { get; set; }

        public Coordinates2D<ScreenCT> Center => new Coordinates2D<ScreenCT>(Width, Height) / 2;

        /// <summary>
        /// Height comes before width here, while Center uses width as x.
        /// </summary>
        public ViewPort(int height, int width)
        {
            Height = height;
            Width = width;
        }
    }
}
