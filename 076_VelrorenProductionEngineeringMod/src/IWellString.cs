/*
 * Declares a well string: its Borehole, tubing Sections that point back through
 * ITubingSection.WellString, downhole equipment and measurement collections, a check-valve
 * setting, flow direction, a sections type, an OutletEquipmentId string and a StreamOutlet Source.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IWellString {
    Borehole Borehole { get; set; }
    CheckValveOptions CheckValveSetting { get; set; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Equipment> DownholeEquipment { get; }
    FlowDirectionType FlowDirectionType { get; set; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<MeasurementPoint> Measurements { get; }
    string OutletEquipmentId { get; set; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<TubingSection> Sections { get; }
    Source StreamOutlet { get; set; }
    TubingSectionsType TubingSectionsType { get; set; }
  }
}
