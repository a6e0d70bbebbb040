/*
 * Builds the engine service asynchronously: the abstract base declares the factory method, and the
 * concrete resolver passes creation to the given active system under a name.
 */
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
	public abstract class DependencyResolverBase
	{
		public abstract Task<IEngineService> CreateEngineService(Common.ActiveServices.IActiveSystem activeSystem, string name);
	}

	public class DependencyResolverImpl : DependencyResolverBase
	{
		public override Task<IEngineService> CreateEngineService(Common.ActiveServices.IActiveSystem activeSystem, string name)
        {
            // Callers receive the IEngineService interface, while EngineService is the concrete
            // type created.
            return activeSystem.CreateActiveObjectAsync<IEngineService, EngineService>(name);
		}
	}
}
