/*
 * Says whether an adorner is placed inside or outside.
 */
namespace Velroren.Production.Engineering.UI.Infrastructure
{
    public enum AdornerPlacement
    {
        Inside,
        Outside,
    }
}
