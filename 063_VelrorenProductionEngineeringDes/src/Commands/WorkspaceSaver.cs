namespace Velroren.Production.Engineering.Desktop.Commands
{
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// Saves the open project to its file, asking the user for one where it has none or a new one is wanted.
    /// </summary>
    internal class WorkspaceSaver
    {
        /// <summary>
        /// Saves the open project and returns the file it went to; <paramref name="isCancelled"/> tells that the user chose none.
        /// </summary>
        public string Save(PlacementMode placementMode, out bool isCancelled)
        {
            string fileName = placementMode == PlacementMode.SpecifiedLocation
                ? WorkspaceRuntimeInfo.SpecifiedLocation
                : WorkspaceRuntimeInfo.OriginatingWorkspaceLocation;

            if (placementMode == PlacementMode.NewLocation || string.IsNullOrWhiteSpace(fileName))
            {
                string chosen = null;
                var viewService = ServiceDirectory.GetService<IViewService>();
                viewService.Save(CoreStrings.WorkspaceFilter, fileName ?? DataHelperExtension.GetCurrentWorkspaceName(), file => chosen = (string)file);
                fileName = chosen;
            }

            isCancelled = string.IsNullOrWhiteSpace(fileName);
            if (isCancelled)
            {
                return null;
            }

            ServiceDirectory.GetService<IArchiveService>().Save(fileName, null);
            WorkspaceRuntimeInfo.OriginatingWorkspaceLocation = fileName;
            WorkspaceRuntimeInfo.IsWorkspaceDirty = false;
            return fileName;
        }
    }
}
