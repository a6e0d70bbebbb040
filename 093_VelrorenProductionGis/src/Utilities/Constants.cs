namespace Velroren.Production.Gis.Utilities
{
	/// <summary>
	///   Constants supported by API.
	/// </summary>
	// ReSharper disable InconsistentNaming
	public enum ShapeFileType
	{
		/// <summary>
		/// Values follow the shapefile shape type codes.
		/// </summary>
		NullShape = 0,
		Point = 1,
		PolyLine = 3,
		Polygon = 5,
		Multipoint = 8,
	}

	/// <summary>
	/// Z, M and multipatch shape types, which this API does not support.
	/// </summary>
	public enum UnsupportedShapeFileType
	{
		PointZ = 11,
		PolyLineZ = 13,
		PolygonZ = 15,
		MultiPointZ = 18,
		PointM = 21,
		PolyLineM = 23,
		PolygonM = 25,
		MultiPointM = 28,
		MultiPatch = 31
	}
}
