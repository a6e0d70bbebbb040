using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for a coordinate system transform
	/// </summary>
	internal interface ICoordinateSystemTransform : ICoordinateSystemBase
	{
		/// <summary>
		/// A transform carries both ends as codes; FromCode and ToCode must name the source and
		/// target systems.
		/// </summary>
		int FromCode
		{
			set;
			get;
		}

		int ToCode
		{
			set;
			get;
		}
	}
}
