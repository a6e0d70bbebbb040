/*
 * Reacts to workspace lifecycle events. When a workspace is ready, it notifies the plugin service
 * first and the built-in plugin service second. Each service is looked up from ServiceDirectory
 * and skipped if it is not registered. Closing does nothing here, and both methods are virtual and
 * can be overridden.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure
{
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
    using Velroren.Production.Engineering.Model.Infrastructure.Workspace;

    public class WorkspaceEventSequencer : IWorkspaceEventSequencer
    {
        /// <summary>
        /// The workspace argument is not passed on. What matters is the order, with IPluginService
        /// notified before BuiltinPluginService.
        /// </summary>
        public virtual void WorkspaceReady(INuWorkspace workspace)
        {
            var pluginService = ServiceDirectory.GetService<IPluginService>();
            if (pluginService != null)
            {
                pluginService.ProductionWorkspaceReady();
            }

            var pluginBuildtinService = ServiceDirectory.GetService<BuiltinPluginService>();
            if (pluginBuildtinService != null)
            {
                pluginBuildtinService.ProductionWorkspaceReady();
            }
        }

        public virtual void WorkspaceClosed()
        {
        }
    }
}
