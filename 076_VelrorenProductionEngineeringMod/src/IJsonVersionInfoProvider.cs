/*
 * Maps a version value to the path of its JSON version fingerprint.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IJsonVersionInfoProvider
    {
        string GetPathToJsonVersionFingerPrint(PipesimVersion pipesimVersion);
    }
}
