using Velroren.Production.Common.ActiveServices.Internals;

namespace Velroren.Production.Common.ActiveServices.Awaitables
{
    /// <summary>
    /// Only the dequeue side is exposed. The covariant out TItem lets a queue of a derived type be
    /// used where a queue of the base type is expected.
    /// </summary>
    public interface ICanDequeueAwaitable<out TItem>
    {
        /// <summary>
        /// Gets the number of items in the queue.
        /// </summary>
        /// <value>
        /// The <see cref="Count" />.
        /// </value>
        int Count { get; }

        /// <summary>
        /// Dequeues an item and wraps it in an awaitable. Use 'await await'.
        /// </summary>
        /// <returns>The awaitable.</returns>
        IPseudoAwaitable<TItem> DequeueAwaitable();
    }
}
