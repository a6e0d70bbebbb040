/*
 * Describes a network as the owner of collections of connections, equipment, flow correlations,
 * views, pipes and zones, together with a name and a settable reference back to its model. All six
 * collections have no setter, so members are added to or removed from the existing collection
 * instead of the collection being swapped.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplNetwork : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNetwork>
    {
        IDomainObjectCollection<IImplConnection> Connections
        { get; }

        IDomainObjectCollection<IImplEquipment> Equipment
        { get; }

        IDomainObjectCollection<IImplFlowCorrelation> FlowCorrelations
        { get; }

        IImplModel Model
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String Name
        { get; set; }

        /// <summary>
        /// Each IImplNetworkView has a Network property that points back here, and nothing declared
        /// in either interface keeps the two sides in step.
        /// </summary>
        IDomainObjectCollection<IImplNetworkView> NetworkViews
        { get; }

        IDomainObjectCollection<IImplPipe> Pipes
        { get; }

        IDomainObjectCollection<IImplZone> Zones
        { get; }


    }
}
