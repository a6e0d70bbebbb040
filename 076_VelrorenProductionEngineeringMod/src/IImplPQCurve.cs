/*
 * Groups pressure-rate points into a curve. PQList holds IImplPQData items that each point back
 * through their PQCurve property, and FlowRateType, which defaults to LiquidFlowRate, is stored
 * once for the whole curve.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplPQCurve : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplPQCurve>
    {
        [System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.FlowRateType.LiquidFlowRate)]
        FlowRateType FlowRateType
        { get; set; }

        IDomainObjectCollection<IImplPQData> PQList
        { get; }


    }
}
