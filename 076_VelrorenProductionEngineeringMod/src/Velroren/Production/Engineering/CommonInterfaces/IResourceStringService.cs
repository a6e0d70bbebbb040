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

        /// <summary>The caption of the dialog that tells of a failed sign-in (the desktop's model download shows it).</summary>
        string AuthorizationErrorDialogTitle { get; }
    }
}
