namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// Gives the project file of the open workspace.
    /// </summary>
    public interface IProjectFilesService
    {
        /// <summary>Saves the workspace and returns the path of the project file to publish.</summary>
        string GetPipsProjectFileForPublish();
    }
}
