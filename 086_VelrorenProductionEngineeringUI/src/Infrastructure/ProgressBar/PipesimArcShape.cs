/*
 * Arc shape choices; Rectangle is the only member.
 */
namespace Velroren.Production.Engineering.UI.Infrastructure.ProgressBar
{
    public enum PipesimArcShape
    {
        Rectangle,
    }
}
