/*
 * Read-only layer visual with a visibility flag and an untyped root.
 */
namespace Velroren.Production.Common.Visualization.Model
{
    public interface IReadOnlyLayer : IReadOnlyVisual
    {
        bool IsVisible { get; }
        object Root { get; }
    }
}
