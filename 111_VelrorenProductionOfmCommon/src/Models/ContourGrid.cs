// Written for this build: the first commit uses these models of the Ofm common assembly but no
// part holds them. Only the members that their callers use.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Common.Models
{
    /// <summary>
    /// What the host needs to grid and contour the values of a map: grid size, how many
    /// neighbours and what radius the interpolation takes, the colour steps with their value
    /// range, the area, and the well values.
    /// </summary>
    public class ContourGridSetup
    {
        public ContourGridSetup(int maxGridSize, int neighbors, ContourGridType gridType, double radius, IList<Color> colors,
            double colorByMin, double colorByMax, Rect area, IList<ContourGridInput> gridPoints)
        {
            MaxGridSize = maxGridSize;
            Neighbors = neighbors;
            GridType = gridType;
            Radius = radius;
            Colors = colors;
            ColorByMin = colorByMin;
            ColorByMax = colorByMax;
            Area = area;
            GridPoints = gridPoints;
        }

        public int MaxGridSize { get; }

        public int Neighbors { get; }

        public ContourGridType GridType { get; }

        public double Radius { get; }

        public IList<Color> Colors { get; }

        public double ColorByMin { get; }

        public double ColorByMax { get; }

        public Rect Area { get; }

        public IList<ContourGridInput> GridPoints { get; }
    }

    /// <summary>
    /// One value at one place of the map.
    /// </summary>
    public class ContourGridInput
    {
        public ContourGridInput(double x, double y, double value)
        {
            X = x;
            Y = y;
            Value = value;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Value { get; set; }
    }

    /// <summary>
    /// The gridded values, row by row (MaxGridSize values a row), and the contour pieces drawn
    /// through them.
    /// </summary>
    public class ContourGridResult
    {
        public double[] GridValues { get; set; }

        public IList<Contour> Contours { get; set; } = new List<Contour>();
    }

    /// <summary>
    /// One piece of the contour lines between two contour values, in its colour step.
    /// </summary>
    public class Contour
    {
        public double MinimumContourValue { get; set; }

        public double MaximumContourValue { get; set; }

        public Color ContourColor { get; set; }

        public IList<Point> Points { get; set; } = new List<Point>();
    }
}
