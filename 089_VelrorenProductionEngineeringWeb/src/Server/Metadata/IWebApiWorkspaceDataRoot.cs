/*
 * Describes the metadata of the workspace data root as an IWebApiType with one IWebApiProperty
 * handle per property. Its Model and OpenStudy handles are properties of the root, not the type
 * descriptors that IWebApiWellKnownTypes returns.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    public interface IWebApiWorkspaceDataRoot : IWebApiType
    {
        IWebApiProperty Name { get; }
        IWebApiProperty WorkspaceGuid { get; }
        IWebApiProperty CoordSystem { get;  }
        IWebApiProperty WorkspaceType { get; }
        IWebApiProperty OpenStudy { get; }
        IWebApiProperty Model { get; }
    }
}
