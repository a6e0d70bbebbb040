/*
 * Extends the model property with diagram display settings: whether the layer is visible and which
 * NetworkLayerType it is. The name, model link and property type come from IImplModelProperty.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplNetworkDiagramLayerProperty : IImplModelProperty, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModelProperty>, IEquatable<IImplNetworkDiagramLayerProperty>
    {
        /// <summary>
        /// IsVisible defaults to false in metadata, so a layer that takes its declared defaults
        /// starts out hidden.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        System.Boolean IsVisible
        { get; set; }

        [System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.NetworkLayerType.Default)]
        NetworkLayerType LayerType
        { get; set; }

    }
}
