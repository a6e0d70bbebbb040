/*
 * Adds blocking and Task-based dequeue helpers to any awaitable dequeue source.
 */
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace Velroren.Production.Common.ActiveServices.Awaitables
{
    public static class CanDequeueAwaitableExtensions
    {
        /// <summary>
        /// A source that supports TryDequeue is tried first, and only an empty or busy source leads
        /// to a blocking wait.
        /// </summary>
        public static TItem Dequeue<TItem>( this ICanDequeueAwaitable<TItem> queue )
        {
            var helper = queue as ICanTryDequeue<TItem>;

            if ( helper != null )
            {
                if ( helper.TryDequeue( out var result ) )
                    return result;
            }

            try
            {
                return queue.DequeueAsync().Result;
            }
            catch ( System.AggregateException ae )
            {
                // This rethrows the inner exception with its original stack instead of the
                // AggregateException wrapper. The next line is unreachable.
                ExceptionDispatchInfo.Capture( ae.InnerException ).Throw();
                throw new System.InvalidOperationException();
            }
        }

        public static async Task<TItem> DequeueAsync<TItem>( this ICanDequeueAwaitable<TItem> queue )
        {
            return await queue.DequeueAwaitable();
        }   

        public static bool IsEmpty<TItem>( this ICanDequeueAwaitable<TItem> queue )
        {
            return queue.Count == 0;
        }
    }
}
