// Written for this build: the first commit's annotation file states collect a figure's points in
// this list but no part holds it.
using System.Collections.Generic;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    /// <summary>The points of the figure an annotation file is describing.</summary>
    public class PointList : List<Point>
    {
    }
}
