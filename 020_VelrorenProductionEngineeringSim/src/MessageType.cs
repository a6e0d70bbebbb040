/*
 * Severity levels, info, warning and error, passed with messages to Logger.Write.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
	public enum MessageType
	{
		mtInfo,
		mtWarning,
		mtError
	}
}
