/*
 * Declares a named unit set whose Mappings collection holds UnitSetElement items, each pointing
 * back through IUnitSetElement.UnitSet.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IUnitSet {
    string Description { get; set; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<UnitSetElement> Mappings { get; }
    string Name { get; set; }
    string ReferenceBaseName { get; set; }
  }
}
