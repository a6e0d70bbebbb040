/*
 * Models a sliding sleeve's state as one settable open flag.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISlidingSleeve
	{
		bool IsOpen { get; set; }
	}
}
