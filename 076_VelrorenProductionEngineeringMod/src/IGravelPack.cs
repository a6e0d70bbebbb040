/*
 * Declares gravel pack casing ID, permeability, screen size and tunnel length.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGravelPack
	{
		double GravelCasingId { get; set; }

		double GravelPermeability { get; set; }

		double GravelScreenSize { get; set; }

		double GravelTunnelLength { get; set; }
	}
}
