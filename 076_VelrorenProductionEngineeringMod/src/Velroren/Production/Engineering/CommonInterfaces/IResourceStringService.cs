namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// Written for the build: the texts that the desktop reads through the service directory; the
    /// model registers CoreResourceStringService for it.
    /// </summary>
    public interface IResourceStringService
    {
        string OpenFromCloud { get; }

        string OpenProjectFromModelManagementFailed { get; }
    }
}
