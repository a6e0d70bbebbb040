/*
 * Describes a named, typed property that belongs to a model through a settable IImplModel
 * reference; IImplNetworkDiagramLayerProperty builds on it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplModelProperty : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModelProperty>
    {
        IImplModel Model
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String Name
        { get; set; }

        /// <summary>
        /// The DefaultValue here names the enum member and not its number, so reordering the
        /// ModelPropertyType members leaves this default on Default.
        /// </summary>
        [System.ComponentModel.DefaultValue(ModelPropertyType.Default)]
        ModelPropertyType PropertyType
        { get; set; }

    }
}
