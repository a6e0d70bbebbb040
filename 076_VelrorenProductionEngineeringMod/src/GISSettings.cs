/*
 * Declares the public GIS settings contract and its implementation-side counterpart; each exposes
 * a base map string and a matching elevation settings reference.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IGISSettings : IModelItem
    {
        string BaseMap { get; set; }

        IGISElevationSettings GISElevationSettings { get; set; }
    }

    public partial interface IImplGISSettings : IImplModelItem
    {
        string BaseMap { get; set; }

        IImplGISElevationSettings GISElevationSettings { get; set; }

    }


}
