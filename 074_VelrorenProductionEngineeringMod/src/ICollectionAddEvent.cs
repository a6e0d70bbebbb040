namespace Velroren.Production.Engineering.Model.Infrastructure
{
    /// <summary>An item was added to a collection.</summary>
    public interface ICollectionAddEvent<out T> : ICollectionEvent<T>
    {
    }

    /// <summary>An item was removed from a collection.</summary>
    public interface ICollectionRemoveEvent<out T> : ICollectionEvent<T>
    {
    }
}
