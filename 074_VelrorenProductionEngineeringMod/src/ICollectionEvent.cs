/*
 * Exposes one item; covariant, so derived-item events fit base-typed uses.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure
{
    public interface ICollectionEvent<out T>
    {
        T Item { get; }
    }
}
