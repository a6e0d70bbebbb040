/*
 * Static helpers that wrap a durable id in a model item presentation and find the default network
 * of the current workspace's model.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Desktop.Services.Presentation;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// Provides helper methods for locating presentations and the current network
    /// </summary>
    public static class PresentationServiceHelper
    {
        public static IPresentation GetPresentation(DurableId id)
        {
            // A new presentation object is built on each call, and nothing is cached.
            return new ModelItemPresentation(id);
        }

        public static Network GetCurrentNetwork()
        {
            ProductionWorkspace workspace = ProductionWorkspace.CurrentWorkspace;

            // Returns null, without throwing, when there is no current workspace or the workspace
            // has no default root.
            if (workspace != null && workspace.DefaultWorkspaceRoot != null)
            {
                Model.StandardDomain.Model model = workspace.DefaultWorkspaceRoot.Model;

                return model.DefaultNetwork;
            }

            return null;
        }
    }
}
