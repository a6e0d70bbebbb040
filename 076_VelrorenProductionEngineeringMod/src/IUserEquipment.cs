/*
 * Declares user equipment: one associated fluid for each of the black-oil, compositional and MFL
 * kinds, and a Fluids collection. It also declares string entry point and source, a
 * UserEquipmentType, and raw data exposed as a read-only Stream, which is why System.IO is
 * imported.
 */
using System.IO;

namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IUserEquipment {
    BlackOilFluid AssociatedBlackOilFluid { get; set; }
    CompositionalFluid AssociatedCompositionalFluid { get; set; }
    MFLFluid AssociatedMFLFluid { get; set; }
    Stream BlobData { get; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Fluid> Fluids { get; }
    string UserEquipmentEntryPoint { get; set; }
    string UserEquipmentSource { get; set; }
    UserEquipmentType UserEquipmentType { get; set; }
  }
}
