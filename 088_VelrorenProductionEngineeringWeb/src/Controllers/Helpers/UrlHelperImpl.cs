using System;
using System.Web.Http.Routing;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers.Helpers
{
    /// <summary>
    /// The links of one request, over Web API's URL helper.
    /// </summary>
    public class UrlHelperImpl : IUrlHelper
    {
        private readonly UrlHelper _urlHelper;

        public UrlHelperImpl(UrlHelper urlHelper)
        {
            _urlHelper = urlHelper;
        }

        public string GetDocumentationLink()
        {
            return LinkCreator.GetDocumentationLink(_urlHelper);
        }

        public string ToRelativeLink(object targetController, object targetId = null)
        {
            return LinkCreator.ToRelativeLink(_urlHelper, targetController, targetId);
        }

        public Uri UrlRequest()
        {
            return _urlHelper.Request.RequestUri;
        }
    }
}
