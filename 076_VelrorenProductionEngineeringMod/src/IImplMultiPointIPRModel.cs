/*
 * Adds a collection of inflow data points, each an IImplIPRModelDataPoint, to the completion
 * model. The collection has no setter, so callers edit its contents instead of replacing it, and
 * nothing declared here sets a minimum number of points.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplMultiPointIPRModel : IImplCompletionModel, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplCompletionModel>, IEquatable<IImplMultiPointIPRModel>
    {
        IDomainObjectCollection<IImplIPRModelDataPoint> InflowData
        { get; }


    }
}
