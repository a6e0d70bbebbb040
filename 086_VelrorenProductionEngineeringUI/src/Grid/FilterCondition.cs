/*
 * Lists the comparisons a grid filter can apply, including Blank and None.
 */
namespace Velroren.Production.Engineering.UI.Grid
{
    public enum FilterCondition
    {
        Equals,
        GreaterThan,
        LessThan,
        Contains,
        StartWith,
        Blank,
        None,
    }
}
