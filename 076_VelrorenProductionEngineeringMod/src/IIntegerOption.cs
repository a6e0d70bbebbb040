/*
 * Wraps a single read-write int Value, so an option can be handled through this contract whatever
 * its implementing type.
 */
using SimData = Velroren.Production.Engineering.Model.Infrastructure.Data;
using SimHosting = Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using SimBridge = Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IIntegerOption
	{
		int Value
		{
			get;
			set;
		}
	}
}
