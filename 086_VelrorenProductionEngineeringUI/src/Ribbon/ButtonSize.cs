/*
 * Three ribbon button sizes: large, medium and small.
 */
namespace Velroren.Production.Engineering.UI.Ribbon
{
    public enum ButtonSize
    {
        Large,

        Medium,

        Small
    }
}
