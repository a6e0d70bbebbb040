/*
 * Declares a valve catalog entry: manufacturer, model, type, nominal diameter, position, and a
 * read-only collection of ValveCoefficient items that point back through
 * IValveCoefficient.ValveCatalogData.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IValveCatalogData {
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<ValveCoefficient> Coefficients { get; }
    string Manufacturer { get; set; }
    string Model { get; set; }
    double NominalDiameter { get; set; }
    int Position { get; set; }
    string Type { get; set; }
  }
}
