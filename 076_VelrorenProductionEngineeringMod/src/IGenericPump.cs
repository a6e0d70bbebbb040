/*
 * Exposes one settable route choice for a generic pump.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGenericPump
	{
		GenericPumpRoute GenericPumpRoute { get; set; }
	}
}
