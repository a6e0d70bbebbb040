/*
 * Declares the read-write properties of a tubing section: thermal, cement, annulus and material
 * values, a grade, depth, and section type.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface ITubingSection {
    double AnnulusMaterialDensity { get; set; }
    AnnulusMaterialType AnnulusMaterialType { get; set; }
    double BoreholeDiameter { get; set; }
    double CementDensity { get; set; }
    double CementThermalConductivity { get; set; }
    double CementTop { get; set; }
    double Density { get; set; }
    double FluidThermalConductivity { get; set; }
    string Grade { get; set; }
    bool IsFlowPresentInside { get; set; }
    /// <summary>
    /// Only a getter is declared, so the collection object cannot be replaced through this
    /// interface.
    /// </summary>
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<PositionedTubingSection> PositionedTubingSections { get; }
    SectionType SectionType { get; set; }
    double ThermalConductivity { get; set; }
    double TopMeasuredDepth { get; set; }
    /// <summary>
    /// Back-reference that pairs with the Sections collection declared by IWellString.
    /// </summary>
    WellString WellString { get; set; }
  }
}
