using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.GISNetwork.ShapeFiles
{
  /// <summary>
  /// Helper properties for shape files.
  /// </summary>
  [ExcludeFromCodeCoverage]
  internal class ShapeFileExtensions
  {
    /// <summary>
    /// The extension to use for a shape file.
    /// </summary>
    public const string ShapeExtension = ".shp";
    
    /// <summary>
    /// The extension to append onto the shape file for its attributes.
    /// </summary>
    public const string AttributeExtension = ".dbf";

    /// <summary>
    /// The extension to append onto the shape file for its coordinate system definition.
    /// </summary>
    public const string CoordinateSystemExtension = ".prj";

    /// <summary>
    /// The extension to append to the shape file for the index of its shapes.
    /// </summary>
    public const string ShapeFileIndexExtension = ".shx";    
  }
}
