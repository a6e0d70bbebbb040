/*
 * Mutable holder pairing a boolean outcome with an HTTP status code and a read-only-property flag.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Net;

    public interface IServerResponseBundle
    {
        bool Outcome { get; set; }

        HttpStatusCode StatusCode { get; set; }

        bool SettingReadOnlyProperty { get; set; }
    }
}
