namespace Velroren.Production.Common.ActiveServices.Awaitables
{
    /// <summary>
    /// Invariant, because TItem is used as an out parameter.
    /// </summary>
    public interface ICanTryDequeue<TItem>
    {
        /// <summary>
        /// Tries to dequeue an item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        bool TryDequeue(out TItem item);
    }
}
