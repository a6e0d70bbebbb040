namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// The addresses and settings of the model management portal and its tokens program.
    /// </summary>
    public interface IModelManagementConfigurationService
    {
        string TokensCliFilePath { get; }
        string TokensCliRegValueName { get; }
        string ModelManagementFolder { get; }
        string DelfiCloudUrl { get; }
        string DelfiOpenUrl { get; }
        string DelfiPublishUrl { get; }
        string DelfiPublishAsUrl { get; }
        bool IsPts { get; }
    }
}
