using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using Unity;
using Velroren.Production.Engineering.WebApi.Controllers;

namespace Velroren.Production.Engineering.WebApi.Unity
{
    /// <summary>
    /// Creates each controller from the host's container, with the services it asks for. Until
    /// the host is ready to interact (its model open), only the controllers marked StaticControl
    /// are served; the others answer 503 Service Unavailable.
    /// </summary>
    public class UnityHttpControllerActivator : IHttpControllerActivator
    {
        private readonly IUnityContainer _container;

        public UnityHttpControllerActivator(IUnityContainer container)
        {
            _container = container;
        }

        public volatile bool ReadyToInteract;

        public IHttpController Create(HttpRequestMessage request, HttpControllerDescriptor controllerDescriptor, Type controllerType)
        {
            if (!ReadyToInteract && !Attribute.IsDefined(controllerType, typeof(StaticControlAttribute)))
            {
                throw new HttpResponseException(request.CreateResponse(HttpStatusCode.ServiceUnavailable));
            }

            return (IHttpController)_container.Resolve(controllerType);
        }
    }
}
