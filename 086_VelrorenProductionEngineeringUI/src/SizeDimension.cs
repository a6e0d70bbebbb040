/*
 * Lists named size choices from ExtraLarge to ExtraSmall, plus None, Narrow, VeryLarge, Width and
 * OneHundred.
 */
namespace Velroren.Production.Engineering.UI
{
    public enum SizeDimension
    {
        ExtraLarge,
        Large,
        Medium,
        Default,
        MediumSmall,
        Small,
        ExtraSmall,
        None,
        Narrow,
        VeryLarge,
        Width,
        OneHundred,
    }
}
