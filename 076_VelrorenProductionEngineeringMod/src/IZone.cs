/*
 * Declares a zone within a Network: one associated fluid per kind plus a Fluids collection, a
 * ZoneMaterial, pressure, temperature, and default top and bottom depths.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IZone {
    BlackOilFluid AssociatedBlackOilFluid { get; set; }
    CompositionalFluid AssociatedCompositionalFluid { get; set; }
    MFLFluid AssociatedMFLFluid { get; set; }
    double DefaultBottomDepth { get; set; }
    double DefaultTopDepth { get; set; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Fluid> Fluids { get; }
    ZoneMaterial Material { get; set; }
    Network Network { get; set; }
    double Pressure { get; set; }
    double Temperature { get; set; }
  }
}
