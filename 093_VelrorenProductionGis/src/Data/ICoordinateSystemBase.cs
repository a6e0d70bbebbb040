/*
 * Declares the settable descriptors that coordinate systems and coordinate system transforms
 * share: integer and EPSG codes, WKT text, id, description, alias, area, an authority and a
 * free-form Custom object.
 */
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the base interface for a coordinate system
	/// </summary>
	public interface ICoordinateSystemBase
	{
        #region Properties

		int Code
		{
			set;
			get;
		}

		int EpsgCode
		{
			set;
			get;
		}

		string Wkt
		{
			set;
			get;
		}

		string Id
		{
			set;
			get;
		}

		string Description
		{
			set;
			get;
		}

		string Alias
		{
			set;
			get;
		}

		string Area
		{
			set;
			get;
		}

		CoordinateSystemAuthorityType CoordinateSystemAuthority
		{
			set;
			get;
		}

		object Custom
		{
			set;
			get;
		}

		#endregion
    }
}
