/*
 * Settable links from a piece of equipment to its location, network and well string.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IEquipment
    {
        EquipmentLocation Location { get; set; }

        Network Network { get; set; }

        WellString WellString { get; set; }
    }
}
