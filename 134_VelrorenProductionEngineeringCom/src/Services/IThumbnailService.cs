namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// Saves a picture of the open model.
    /// </summary>
    public interface IThumbnailService
    {
        /// <summary>Returns the path of the saved picture, or nothing when none was made.</summary>
        string SaveThumbnail();
    }

    /// <summary>The thumbnail of a network model.</summary>
    public interface IThumbnailNetworkService : IThumbnailService
    {
    }

    /// <summary>The thumbnail of a well model.</summary>
    public interface IThumbnailWellService : IThumbnailService
    {
    }
}
