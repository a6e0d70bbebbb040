/*
 * Exposes a settable EquipmentLocation for the implementer.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IHasSurfaceLocation
	{
		EquipmentLocation Location { get; set; }
	}
}
