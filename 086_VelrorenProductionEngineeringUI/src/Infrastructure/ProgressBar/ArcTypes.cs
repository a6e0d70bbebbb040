/*
 * Three arc styles: fill, shape or pie.
 */
namespace Velroren.Production.Engineering.UI.Infrastructure.ProgressBar
{
    public enum ArcTypes
    {
        Fill,
        Shape,
        Pie,
    }
}
