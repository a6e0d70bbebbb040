/*
 * Declares a network: child collections of connections, equipment, flow correlations, views, pipes
 * and zones, a name, and a Model association mirrored by IModel's Networks collection.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface INetwork
    {
        #region Fields
        [ModelChild()]
		IDomainObjectCollection<Connection> Connections { get; }
        
        [ModelChild()]
		IDomainObjectCollection<Equipment> Equipment { get; }
        
        [ModelChild()]
		IDomainObjectCollection<FlowCorrelation> FlowCorrelations { get; }
        
        /// <summary>
        /// IPipe and INetworkView each carry a Network association, giving the same child-to-parent
        /// link one level down.
        /// </summary>
        [ModelAssociation()]
        Model Model { get; set; }
        
        [ModelProperty()]
        string Name { get; set; }
        
        [ModelChild()]
		IDomainObjectCollection<NetworkView> NetworkViews { get; }
        
        [ModelChild()]
		IDomainObjectCollection<Pipe> Pipes { get; }
        
        [ModelChild()]
		IDomainObjectCollection<Zone> Zones { get; }
        #endregion
    }
}
