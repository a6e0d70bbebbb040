using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for a set of edges and junctions that forms a network
	/// </summary>
	public interface INetworkSetRenderer
	{
        /// <summary>
		/// PointSymbolRenderer
		/// </summary>
		object PointSymbolRenderer{get;set;}

		/// <summary>
		/// LineSymbolRenderer
		/// </summary>
		object LineSymbolRenderer{get;set;}

		/// <summary>
		/// PointLabelRenderer
		/// </summary>
		object PointLabelRenderer{get;set;}

		/// <summary>
		/// LineLabelRenderer
		/// </summary>
		object LineLabelRenderer{get;set;}

		/// <summary>
		/// PointSelectionRenderer
		/// </summary>
		object PointSelectionRenderer{get;set;}

		/// <summary>
		/// LineSelectionRenderer
		/// </summary>
		object LineSelectionRenderer{get;set;}

    }
}
