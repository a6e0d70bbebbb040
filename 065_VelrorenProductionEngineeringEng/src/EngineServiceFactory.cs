/*
 * Builds and starts an engine service. It creates an active system, has the dependency resolver
 * create the service inside it, fills in the service's configuration fields and awaits its
 * initialization before returning the service to the caller.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    public class EngineServiceFactory
    {
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1#")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2#")]
        public static async Task<IEngineService> Create(IMessageSystem messageSystem,
            DependencyResolverBase engineServiceFactory, string rootDir, 
            ProcessFactory processFactory,
            bool enableStatusLogging = false)
        {
            // The system gets a real status sink only when enableStatusLogging is true; otherwise
            // Status.DoNothing is used.
            IActiveSystem system = ActiveSystem.Create(nameof(EngineServiceBase) + ".System",
                enableStatusLogging ? Status.Any(nameof(EngineServiceFactory)) : Status.DoNothing());
            var instance = await engineServiceFactory.CreateEngineService(system, "EngineService").ConfigureAwait(false);

            // The cast throws InvalidCastException if the resolver returns an object not derived
            // from EngineServiceBase.
            var engine = (EngineServiceBase)instance;

            engine._system = system;
            engine._messageSystem = messageSystem;
            engine._rootDir = rootDir;
            engine._enableLogging = enableStatusLogging;
            engine._prcessFactory = processFactory;

            // The fields are assigned before this call because initialization reads the message
            // system, root directory, logging flag and process factory.
            await engine.Initialize().ConfigureAwait(false);

            return instance;
        }
    }
}
