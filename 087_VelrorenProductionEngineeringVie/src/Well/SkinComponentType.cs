/*
 * Kinds of skin component; values follow declaration order, from DamagedZone as 0 to FracPack as
 * 5.
 */
namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Skin component type
    /// </summary>
    public enum SkinComponentType
    {
        DamagedZone,
        CompactedZone,
        PartialPenetration,
        GravelPack,
        Perforation,
        FracPack,
    }
}
