/*
 * Names three mask kinds: Any, Integer and Decimal.
 */
namespace Velroren.Production.Ofm.UI.Controls
{
    public enum MaskType
    {
        Any,
        Integer,
        Decimal,
    }
}
