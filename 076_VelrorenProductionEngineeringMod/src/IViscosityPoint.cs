/*
 * Declares one temperature and viscosity pair owned by a BlackOilFluid.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IViscosityPoint {
    BlackOilFluid BlackOilFluid { get; set; }
    double Temperature { get; set; }
    double Viscosity { get; set; }
  }
}
