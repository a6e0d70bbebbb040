namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// Common format for exchanging geometry of arbitrarily simple structured grid.
	/// </summary>
	public interface ILattice
	{
		/// <summary>
		/// Single valued geometry descriptor.
		/// </summary>
		IGeometrySingle Single { get; }

		/// <summary>
		/// Grid corner geometry descriptor.
		/// </summary>
		IGeometryCorners Corners { get; }

		/// <summary>
		/// Grid corner geometry descriptor.
		/// </summary>
		IGeometryUnitCorners UnitCorners { get; }

		/// <summary>
		/// Arrays geometry descriptor.
		/// </summary>
		IGeometryArrays Arrays { get; }

		/// <summary>
		/// Operations geometry descriptor.
		/// </summary>
		IGeometryOperations Operations { get; }
	}
}
