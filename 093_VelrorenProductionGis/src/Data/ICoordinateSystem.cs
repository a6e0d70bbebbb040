using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for a coordinate system
	/// </summary>
	public interface ICoordinateSystem : ICoordinateSystemBase
	{
        #region Methods

		/// <summary>
		/// Geodetic, screen and validity are separate checks; a system may pass one and fail
		/// another.
		/// </summary>
		bool IsGeodetic();
		bool IsScreen();
		bool IsValid();

		#endregion
	}
}
