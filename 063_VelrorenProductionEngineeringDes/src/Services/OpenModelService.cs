/*
 * Opens a model file by passing its path to the model-management open routine on the shared
 * workspace command.
 */
using Velroren.Production.Engineering.CommonInterfaces;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Desktop.Services;

[ExcludeFromCodeCoverage]
public class OpenModelService : IOpenModelService
{
    public void OpenPipsFile(string pipsFilePath)
    {
        Commands.WorkspaceCommands.MoreWorkspace.OpenFromModelManagement(pipsFilePath);
    }
}
