/*
 * Declares one measure-name to unit-symbol pair and its owning UnitSet.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IUnitSetElement {
    string MeasureName { get; set; }
    UnitSet UnitSet { get; set; }
    string UnitSymbol { get; set; }
  }
}
