using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Desktop.Commands
{
    /// <summary>
    /// Helper with all common methods related to the project status
    /// </summary>
    public class CommandProjectStatusHelper
    {
        /// <summary>
        /// Is the workspace in a dirty state
        /// </summary>
        /// <returns></returns>
        public static bool IsWorkspaceDirty()
        {
            if (!WorkspaceRuntimeInfo.IsServerWorkspace)
                return WorkspaceRuntimeInfo.IsWorkspaceDirty;

            return IsServerVersionCompatible() && WorkspaceRuntimeInfo.IsWorkspaceDirty;
        }

        /// <summary>
        /// Determine whether the server is in a compatible version or not
        /// In case the server is running an old version of the application we will get a message about modification
        /// We don't want to get dialog about modification, because the check was being done after the data was committed
        /// </summary>
        /// <returns></returns>
        public static bool IsServerVersionCompatible()
        {
            Model.StandardDomain.Delfi.IDelfiServerService serverService = ServiceDirectory.GetService<Model.StandardDomain.Delfi.IDelfiServerService>();
            if (serverService == null)
                return true;
            return serverService.ServerVersionCompatible;
        }
    }
}
