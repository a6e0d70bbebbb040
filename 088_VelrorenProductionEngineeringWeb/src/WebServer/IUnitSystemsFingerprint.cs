/*
 * Exposes a fingerprint string for the unit systems.
 */
namespace Velroren.Production.Engineering.WebApi.WebServer
{
    public interface IUnitSystemsFingerprint
    {
        string Fingerprint { get; }
    }
}
