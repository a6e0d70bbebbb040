/*
 * Declares one coefficient row: gas and liquid flow coefficients and an opening area at an integer
 * position, plus its owning ValveCatalogData.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IValveCoefficient {
    double GasFlowCoefficient { get; set; }
    double LiquidFlowCoefficient { get; set; }
    double OpeningArea { get; set; }
    int Position { get; set; }
    ValveCatalogData ValveCatalogData { get; set; }
  }
}
