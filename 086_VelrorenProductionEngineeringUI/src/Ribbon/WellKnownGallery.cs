/*
 * Gallery identifiers for GetElement; UserEquipment is the only one.
 */
namespace Velroren.Production.Engineering.UI.Ribbon
{
    public enum WellKnownGallery
    {
        UserEquipment
    }
}
