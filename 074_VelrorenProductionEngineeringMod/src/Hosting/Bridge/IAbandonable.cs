/*
 * Declares a single read-only boolean flag, NotAbandonable, for implementers to expose.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge
{
	public interface IAbandonable
	{
		bool NotAbandonable { get; }
	}
}
