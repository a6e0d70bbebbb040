// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Maps.XamGeographicMap), which can't be had
// here: the map series drawn over triangles of points (a filled colour area, contour lines). They
// keep their member paths, triangles and scales; nothing is drawn.
using System.Collections;
using System.Windows;
using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Maps
{
    /// <summary>A point of a triangulation with its value.</summary>
    public partial class TriangulationSourcePointRecord
    {
        public Point Point { get; set; }

        public float Value { get; set; }
    }

    public abstract partial class GeographicTriangulationSeries : Series
    {
        public static readonly DependencyProperty TrianglesSourceProperty = DependencyProperty.Register(
            nameof(TrianglesSource), typeof(IEnumerable), typeof(GeographicTriangulationSeries));

        public IEnumerable TrianglesSource
        {
            get { return (IEnumerable)GetValue(TrianglesSourceProperty); }
            set { SetValue(TrianglesSourceProperty, value); }
        }

        public string LatitudeMemberPath { get; set; }

        public string LongitudeMemberPath { get; set; }

        public string TriangleVertexMemberPath1 { get; set; }

        public string TriangleVertexMemberPath2 { get; set; }

        public string TriangleVertexMemberPath3 { get; set; }

        public override bool IsGeographic => true;
    }

    /// <summary>The area of the triangles filled by the colour of each point's value.</summary>
    public partial class GeographicScatterAreaSeries : GeographicTriangulationSeries
    {
        public string ColorMemberPath { get; set; }

        public CustomPaletteColorScale ColorScale { get; set; }
    }

    /// <summary>Lines of equal value through the triangles, filled through a brush scale.</summary>
    public partial class GeographicContourLineSeries : GeographicTriangulationSeries
    {
        public string ValueMemberPath { get; set; }

        public ValueBrushScale FillScale { get; set; }
    }
}

namespace Infragistics.Controls.Maps
{
    /// <summary>A triangle of a triangulation: the indexes of its three points.</summary>
    public partial class Triangle
    {
        public int V1 { get; set; }

        public int V2 { get; set; }

        public int V3 { get; set; }
    }
}
