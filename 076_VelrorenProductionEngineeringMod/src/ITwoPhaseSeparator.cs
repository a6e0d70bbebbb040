/*
 * Declares separator settings: a connect flag, efficiency, pressure, and two SeparatorFluidType
 * values for the product and separated streams.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface ITwoPhaseSeparator {
    bool ConnectToSeparatedStream { get; set; }
    double Efficiency { get; set; }
    double Pressure { get; set; }
    SeparatorFluidType ProductFluid { get; set; }
    SeparatorFluidType SeparatedFluid { get; set; }
  }
}
