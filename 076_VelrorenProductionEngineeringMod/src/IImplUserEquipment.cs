/*
 * Declares user-defined equipment described by source and entry-point strings, a type defaulting
 * to Surface, and binary data exposed as a Stream. It also holds a fluid collection and separate
 * links to a black-oil, a compositional and an MFL fluid.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.IO;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplUserEquipment : IImplEquipment, System.IEquatable<IImplUserEquipment>
    {
        IImplBlackOilFluid AssociatedBlackOilFluid { get; set; }

        IImplCompositionalFluid AssociatedCompositionalFluid { get; set; }

        IImplMFLFluid AssociatedMFLFluid { get; set; }

        /// <summary>
        /// No setter: the Stream instance comes from the implementation and cannot be replaced
        /// through this interface.
        /// </summary>
        Stream BlobData { get; }

        IDomainObjectCollection<IImplFluid> Fluids { get; }

        [DefaultValue("")]
        string UserEquipmentEntryPoint { get; set; }

        [DefaultValue("")]
        string UserEquipmentSource { get; set; }

        [DefaultValue(UserEquipmentType.Surface)]
        UserEquipmentType UserEquipmentType { get; set; }

    }
}
