using System.Web.Http.Routing;

namespace Velroren.Production.Engineering.WebApi.Controllers.Helpers
{
    /// <summary>
    /// Links between the resources, from the server's routes: the entry point ("Root",
    /// "{base}/api") and one resource per controller ("Default API", "{base}/api/{controller}/{id}").
    /// The API documentation is the Metadata resource, at "metadata" beside the entry point as the
    /// client expects it (its ids are "metadata#Root_2017.1", ...); that address followed by "#" is the
    /// "stingray" prefix of the class names.
    /// </summary>
    public static class LinkCreator
    {
        public const string RootRoute = "Root";
        public const string DefaultRoute = "Default API";

        /// <summary>
        /// The entry point's address as the server announces it, with its closing "/" (the base of
        /// the relative ids).
        /// </summary>
        public static string LinkToRootResource(UrlHelper urlHelper)
        {
            return urlHelper.Link(RootRoute, null) + "/";
        }

        /// <summary>
        /// The path of the resource from the server's root, e.g. "/api/Units"; with no target id,
        /// the link points at the controller's collection rather than at one item.
        /// </summary>
        public static string ToRelativeLink(UrlHelper urlHelper, object targetController, object targetId = null)
        {
            return urlHelper.Route(DefaultRoute, new { controller = targetController, id = targetId });
        }

        public static string GetAbsoluteDocumentationLink(UrlHelper urlHelper)
        {
            return ToAbsoluteLinkCreator(urlHelper, "metadata") + "#";
        }

        public static string GetDocumentationLink(UrlHelper urlHelper)
        {
            return ToRelativeLink(urlHelper, "metadata") + "#";
        }

        public static string GetBaseUri(UrlHelper urlHelper)
        {
            return LinkToRootResource(urlHelper);
        }

        /// <summary>
        /// Creates a URI suitable for use in an @id or @type field of a document.
        /// </summary>
        public static string ToAbsoluteLinkCreator(UrlHelper urlHelper, object targetController, object targetId = null, string routeName = DefaultRoute)
        {
            return urlHelper.Link(routeName, new { controller = targetController, id = targetId });
        }
    }
}
