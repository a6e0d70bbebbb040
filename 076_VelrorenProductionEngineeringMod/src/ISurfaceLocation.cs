/*
 * Stores a height and two coordinate pairs, physical and schematic, for one surface location.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISurfaceLocation
	{
		double Height { get; set; }
		double PhysicalLatitude { get; set; }
		double PhysicalLongitude { get; set; }
		double SchematicLatitude { get; set; }
		double SchematicLongitude { get; set; }
	}
}
