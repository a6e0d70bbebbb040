/*
 * Describes a packer as named, activatable equipment whose only property of its own is a Length
 * that carries the Length tag and defaults to NaN.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplPacker : IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplPacker>
    {
        [UnitMeasurement("Length")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double Length
        { get; set; }


    }
}
