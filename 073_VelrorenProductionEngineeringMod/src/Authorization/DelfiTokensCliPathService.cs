/*
 * Reads a path string from the Windows registry at lookup time, taking the key name and value name
 * from the model management configuration service. That service is fetched from the service
 * directory on first use and then cached.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;

using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.Cloud.Authorization
{
  [ExcludeFromCodeCoverage]
  public class DelfiTokensCliPathService : IDelfiTokensCliPathService
  {
    private IModelManagementConfigurationService _modelManagementService;
    /// <summary>
    /// A null result from the directory is stored as null, so the next access asks the directory
    /// again.
    /// </summary>
    private IModelManagementConfigurationService ModelManagementService => _modelManagementService ?? (_modelManagementService = ServiceDirectory.GetService<IModelManagementConfigurationService>());

    private string TokensCliRegKeyName => ModelManagementService.TokensCliFilePath;
    private string TokensCliRegValueName => ModelManagementService.TokensCliRegValueName;
    /// <summary>
    /// With null as the default, Path is null when the key or value is missing, and ?.ToString
    /// keeps that null instead of throwing.
    /// </summary>
    public string Path => Registry.GetValue(TokensCliRegKeyName, TokensCliRegValueName, null)
      ?.ToString();
  }
}
