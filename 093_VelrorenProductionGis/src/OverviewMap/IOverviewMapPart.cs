/*
 * Declares the overview map part: the overview map and background interfaces, plus DrawBox with an
 * untyped argument and settable width and height ratios.
 */
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.OverviewMap
{
	/// <summary>
	/// Defines an interface for overview map
	/// </summary>
	public interface IOverviewMapPart: IMapParts, IOverviewMap, IOverviewMapBackground
	{
		void DrawBox(object e);

		double WidthRatio
		{
			set;
			get;
		}
		double HeightRatio
		{
			set;
			get;
		}
	}
}
