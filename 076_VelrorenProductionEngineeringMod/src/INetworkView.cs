/*
 * Declares a drawn view of a network: folder and item children, a Network association, width,
 * height, scale and the four edges of the visible region.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface INetworkView
    {
        #region Fields
        [ModelChild()]
		IDomainObjectCollection<FolderView> Folders { get; }
        
        [ModelProperty()]
        double Height { get; set; }
        
        [ModelChild()]
		IDomainObjectCollection<ItemView> Items { get; }
        
        [ModelAssociation()]
        Network Network { get; set; }
        
        /// <summary>
        /// The four edges are separate doubles, so nothing keeps ViewLeft below ViewRight or
        /// ViewBottom and ViewTop in a set order.
        /// </summary>
        [ModelProperty()]
        double ViewBottom { get; set; }
        
        [ModelProperty()]
        double ViewLeft { get; set; }
        
        [ModelProperty()]
        double ViewRight { get; set; }
        
        [ModelProperty()]
        double ViewScale { get; set; }
        
        [ModelProperty()]
        double ViewTop { get; set; }
        
        [ModelProperty()]
        double Width { get; set; }
        #endregion
    }
}
