using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines interface for class that keeps both attributes and geometry
	/// </summary>
	public interface IShapeAttributes : IAttributes
	{
        /// <summary>
        /// Joins a geometry to the attribute table.
        /// </summary>
        IShape Shape { set; get; }
    }
}
