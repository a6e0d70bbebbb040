/*
 * Filters items by DurableId: IsMatch reports whether a given id passes, and DefaultSelection
 * supplies one id as the default choice.
 */
using SimData = Velroren.Production.Engineering.Model.Infrastructure.Data;
using SimHosting = Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using SimBridge = Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IInputContextFilter
	{
		SimData::DurableId DefaultSelection
		{
			get;
		}

		bool IsMatch(SimData::DurableId itemId);
	}
}
