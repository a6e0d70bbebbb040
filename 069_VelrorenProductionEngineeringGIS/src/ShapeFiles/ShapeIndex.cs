using System.Collections.Generic;

namespace Velroren.Production.Engineering.GISNetwork.ShapeFiles
{
  /// <summary>
  /// Shape file index meta data.
  /// </summary>
  public class ShapeIndex
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ShapeIndex"/> class.
    /// </summary>
    public ShapeIndex ()
    {

    }

    /// <summary>
    /// Gets or sets the header for this shape index.
    /// </summary>
    /// <value>The header information.</value>
    public ShapeFileHeader FileHeader { get; set; }

    /// <summary>
    /// Gets or sets the records.
    /// </summary>
    /// <value>The records.</value>
    public List<ShapeIndexRecord> Records { get; set; } = new List<ShapeIndexRecord> ();
  }
}
