using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using CommonServiceLocator;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.WebServer;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// An action runs only while the host holds its licence (the licence service registered with
    /// the host's container); otherwise the request is refused with 403 Forbidden.
    /// </summary>
    public sealed class RequireLicenseAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            ILicenseService licenseService = null;
            if (ServiceLocator.IsLocationProviderSet)
            {
                licenseService = ServiceLocator.Current.GetInstance<ILicenseService>();
            }

            if (licenseService == null || !licenseService.HasLicense)
            {
                actionContext.Response = actionContext.Request.CreateErrorResponse(HttpStatusCode.Forbidden, new RequireLicenseException());
            }
        }
    }
}
