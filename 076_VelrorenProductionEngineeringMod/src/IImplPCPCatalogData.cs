/*
 * Extends the base catalog pump data with a PerformanceCurve collection of IImplCurveData points
 * that has no setter. An IImplPCP reaches this data through its CatalogData reference.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplPCPCatalogData : IImplBaseCatalogPumpData, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplBaseCatalogPumpData>, IEquatable<IImplPCPCatalogData>
    {
        IDomainObjectCollection<IImplCurveData> PerformanceCurve
        { get; }


    }
}
