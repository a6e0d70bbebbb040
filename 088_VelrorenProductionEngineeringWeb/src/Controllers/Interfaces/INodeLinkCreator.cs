using System.Web.Http.Routing;

namespace Velroren.Production.Engineering.WebApi.Controllers.Interfaces
{
    public interface INodeLinkCreator
    {
        string LinkToRootResource(UrlHelper urlHelper);
        /// <summary>
        /// With no target id, the link points at the controller's collection rather than at one
        /// item.
        /// </summary>
        string ToRelativeLink(UrlHelper urlHelper, object targetController, object targetId = null);
        string GetAbsoluteDocumentationLink(UrlHelper urlHelper);
        string GetDocumentationLink(UrlHelper urlHelper);
        string GetBaseUri(UrlHelper urlHelper);

        /// <summary>
        /// Creates a URI suitable for use in an @id or @type field of a document
        /// </summary>
        string ToAbsoluteLinkCreator(UrlHelper urlHelper, object targetController, object targetId = null, string routeName = "Default API");
    }
}
