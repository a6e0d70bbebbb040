/*
 * Maps a cache name to the file path used for serialization.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface ICacheHandler
    {
        string getFilePathForSerialization(string cacheName);
    }
}
