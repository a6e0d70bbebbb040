/*
 * Prepares the project file used for publishing. The workspace is saved to its original location,
 * the saved file name is handed to the archive service, and the workspace is then marked as not
 * dirty.
 */
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Desktop.Commands;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Desktop.Services
{
    [ExcludeFromCodeCoverage]
    public class ProjectFilesService : IProjectFilesService
    {
        public string GetPipsProjectFileForPublish()
        {
            // The archive service is resolved from the service directory on every call.
            IArchiveService workspaceArchiveService = ServiceDirectory.GetService<IArchiveService>();
            WorkspaceSaver saveAsCommand = new WorkspaceSaver();
            // Saving comes first so that the archive service works from the file just written.
            string fileName = saveAsCommand.Save(PlacementMode.OriginalLocation, out bool isCancelled);

            string result = workspaceArchiveService.GetPipsProjectFileForPublish(fileName, null);

            // we just saved, current project is not modified
            WorkspaceRuntimeInfo.IsWorkspaceDirty = false;

            return result;
        }
    }
}
