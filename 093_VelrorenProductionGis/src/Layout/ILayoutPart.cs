using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.Layer;

namespace Velroren.Production.Gis.Layout
{
	/// <summary>
	/// Defines interface for the layout presentation
	/// </summary>
	public interface ILayoutPart : IMapParts, ILayout
	{
		/// <summary>
		/// Loaded tells whether Load read a file.
		/// </summary>
		void Load(object parent, string filePath);

		/// <summary>
		/// Loaded by external file?
		/// </summary>
		bool Loaded { get; }
	}
}
