namespace Velroren.Production.Common.ActiveServices.Awaitables
{
    /// <summary>
    /// Contravariant, so a queue of a base type can accept derived items.
    /// </summary>
    public interface ICanEnqueue<in TItem>
    {
        /// <summary>
        /// Enqueues the specified item.
        /// </summary>
        /// <param name="value">The value.</param>
        void Enqueue(TItem value);
    }
}
