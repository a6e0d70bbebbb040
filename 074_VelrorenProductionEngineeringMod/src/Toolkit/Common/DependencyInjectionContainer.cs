/*
 * Builds a service container whose constructor adds three monitor objects as items and registers
 * one trace source catalog service.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    public class DependencyInjectionContainer : CompositeServiceContainer
    {
        public DependencyInjectionContainer()
        {
            Add(new ComponentDependencyMonitor());
            Add(new ServiceDependencyMonitor());
            // AddService also stores the instance as an item, and throws if the instance is not
            // assignable to the interface type.
            AddService(typeof(ITraceSourceCatalogService), new TraceSourceCatalogService());
            Add(new TraceSourceMonitor());
        }
    }
}
