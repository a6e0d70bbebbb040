using System.Net;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// The outcome and HTTP status of one change to the model.
    /// </summary>
    public class ServerResponseBundle : IServerResponseBundle
    {
        public bool Outcome { get; set; }

        public HttpStatusCode StatusCode { get; set; }

        public bool SettingReadOnlyProperty { get; set; }
    }
}
