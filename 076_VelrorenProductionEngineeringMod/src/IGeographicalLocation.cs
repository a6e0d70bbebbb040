/*
 * Pairs a physical and a schematic point for one location. It adds equality checks against each
 * point and against a SurfaceLocation, and inherits ICloneable.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGeographicalLocation : ICloneable
	{
		IGeographicPoint PhysicalLocation { get; set; }

		IGeographicPoint SchematicLocation { get; set; }

		bool EqualPhysical(IGeographicPoint location);

		bool EqualSchematic(IGeographicPoint location);

		bool EqualXYZ(SurfaceLocation location);
	}
}
