using Velroren.Production.Engineering.GISNetwork.Data;
using System.Collections.ObjectModel;
using System.Windows;

namespace Velroren.Production.Engineering.GISNetwork.ShapeFiles
{
   /// <summary>
  /// Represents a part of a partitioned shape file record (polyline or polygon).
  /// </summary>
  public class PartShape
  {
    private readonly System.Collections.Generic.List<System.Windows.Point> pointList;

    /// <summary>
    /// Initialises a new instance of the <see cref="PartShape"/> class with a list of 
    /// the points forming the part.
    /// </summary>
    /// <param name="points">A list of points forming the part.</param>
    public PartShape(System.Collections.Generic.List<System.Windows.Point> points)
    {
      this.pointList = points;
    }

    /// <summary>
    /// Gets the points forming up a polygon or polyline part.
    /// </summary>
    /// <value>The points.</value>
    public ReadOnlyCollection<System.Windows.Point> Points
    {
      get
      {
        return new ReadOnlyCollection<System.Windows.Point>( this.pointList );
      }
    }
  }
}
