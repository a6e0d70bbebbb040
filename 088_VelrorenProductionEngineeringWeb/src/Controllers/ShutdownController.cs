using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.WebServer;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Shuts the host down (ShutdownResource): the reply goes out first, then the host's lifetime
    /// is asked to end.
    /// </summary>
    public class ShutdownController : PipesimController
    {
        private readonly IServerLifetime _serverLifetime;
        private readonly IControllerExtensions _controllerExtensions;

        public ShutdownController(IServerLifetime serverLifetime, IControllerExtensions controllerExtensions)
        {
            _serverLifetime = serverLifetime;
            _controllerExtensions = controllerExtensions;
        }

        [HttpPost]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try(this, status =>
            {
                Task.Delay(200).ContinueWith(_ => _serverLifetime.RequestShutdown());
                return Request.CreateResponse(HttpStatusCode.OK);
            });
        }
    }
}
