using System.Collections.ObjectModel;
using System.Data;
using Velroren.Production.Engineering.GISNetwork.Data;

namespace Velroren.Production.Engineering.GISNetwork.ShapeFiles
{
  /// <summary>
  /// Represents a shape file.
  /// </summary>
  public class ShapeFile
  {
    private ShapeFileHeader header;

    private Collection<ShapeFileRecord> records;

    private DataColumn [] attributeColumns;

    private string wkt;

    private ICoordinateSystem crs;

    /// <summary>
    /// Gets or sets the header.
    /// </summary>
    /// <value>The header.</value>
    public ShapeFileHeader FileHeader
    {
      get { return this.header; }
      set { this.header = value; }
    }

    /// <summary>
    /// Gets or sets the records.
    /// </summary>
    /// <value>The records.</value>
    public Collection<ShapeFileRecord> Records
    {
      get { return this.records; }
      set { this.records = value; }
    }

    /// <summary>
    /// Gets or sets the attribute columns.
    /// </summary>
    /// <value>The attribute columns.</value>
    public DataColumn[] AttributeColumns
    {
      get
      {
        return this.attributeColumns;
      }

      set
      {
        this.attributeColumns = value;
      }
    }

    /// <summary>
    /// Gets or sets the well-knonwn text defining the spatial reference.
    /// </summary>
    public string Wkt
    {
      get { return this.wkt; }
      set { this.wkt = value; }
    }

    /// <summary>
    /// Gets or sets the coordinate system definition.
    /// </summary>
    /// <value>The spatial reference for this shapefile.</value>
    public ICoordinateSystem Crs
    {
      get { return this.crs; }
      set { this.crs = value; }
    }

    /// <summary>
    /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
    /// </summary>
    /// <returns>
    /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
    /// </returns>
    public override string ToString()
    {
      return "Shape File " + this.FileHeader?.ToString();
    }
  }
}
