/*
 * Declares one diagram layer setting: a NetworkLayerType and whether that layer is shown.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface INetworkDiagramLayerProperty
    {
        #region Fields
        [ModelProperty()]
        bool IsVisible { get; set; }
        
        /// <summary>
        /// Nothing here stops two entries from having the same LayerType.
        /// </summary>
        [ModelProperty()]
        NetworkLayerType LayerType { get; set; }
        #endregion
    }
}
