/*
 * Abstracts link building, giving documentation links, controller-relative links and the current
 * request URI.
 */
using System;

namespace Velroren.Production.Engineering.WebApi.Controllers.Interfaces
{
    public interface IUrlHelper
    {
        string GetDocumentationLink();
        string ToRelativeLink(object targetController, object targetId = null);
        Uri UrlRequest();
    }
}
