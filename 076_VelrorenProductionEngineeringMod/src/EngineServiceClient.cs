/*
 * Creates one engine service on first use and shuts it down when disposed. A lazily evaluated task
 * builds the engine from the directory that the registered path provider service reports, a
 * message system and a process factory. The handler property gives every caller that same task, so
 * all callers await one engine instance. Disposal terminates the engine only if creation was
 * started, then drops the lazy reference.
 */
using System;
using System.Threading.Tasks;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.EngineService.Client.Managed;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class EngineServiceClient : IEngineServiceClient, IDisposable
    {
        /// <summary>
        /// The first read starts engine creation; later reads return the same task, whether it has
        /// completed, is still running or has faulted.
        /// </summary>
        public Task<IEngineService> EngineServiceHandler
        {
            get
            {
                return _lazyEngineServiceClient.Value;
            }
        }

        public async void Dispose()
        {
           // Checking IsValueCreated keeps Dispose from starting an engine only to terminate it,
           // and the null check covers a second Dispose after the field was cleared.
           if (_lazyEngineServiceClient?.IsValueCreated == true)
           {
                var _engineService = await _lazyEngineServiceClient.Value;
                _engineService.Terminate();
                _lazyEngineServiceClient = null;
           }
        }

        private static string PipesimServicesPath()
        {
            var pathService = ServiceDirectory.GetService<IEnginePathProviderService>();
            return pathService.EngineDirectory;
        }

        /// <summary>
        /// ExecutionAndPublication lets only one thread run the factory, so first reads that happen
        /// at the same time share one creation task.
        /// </summary>
        private Lazy<Task<IEngineService>> _lazyEngineServiceClient = new Lazy<Task<IEngineService>>(
        () =>
        {
            // The same engine directory goes to the message system and to the engine factory.
            var engineLocation = PipesimServicesPath();
            var processFactory = new ProcessFactory();
            var msgSys = new AMQPMessageSystem(engineLocation, processFactory);

            var defaultDependencyResolver = new DependencyResolverImpl();

            return EngineServiceFactory.Create(msgSys, defaultDependencyResolver, engineLocation, processFactory, false);
        }, System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);
    }
}
