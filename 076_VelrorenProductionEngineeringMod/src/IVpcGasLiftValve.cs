/*
 * Declares a gas-lift valve record: manufacturer, series, valve type, bellow area, port size,
 * Ptro, and its raw data kept as a string.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IVpcGasLiftValve {
    double BellowArea { get; set; }
    string Manufacturer { get; set; }
    double PortSize { get; set; }
    double Ptro { get; set; }
    string Series { get; set; }
    string ValveType { get; set; }
    string VpcRawData { get; set; }
  }
}
