/*
 * These types wrap a manual-reset awaiter so the object itself can be awaited, while its owner
 * signals with Set and rearms with Reset. The generic form also carries a result.
 */
using Velroren.Production.Common.ActiveServices.Internals;

namespace Velroren.Production.Common.ActiveServices.Awaitables
{
    public class ManualResetAwaitable
    {
        private readonly ManualResetAwaiter awaiter = new ManualResetAwaiter();

        /// <summary>
        /// The same awaiter is returned each time, so all callers see the same Set and Reset.
        /// </summary>
        public IPseudoAwaiter GetAwaiter()
        {
            return awaiter;
        }

        public void Reset()
        {
            awaiter.Reset();
        }

        public void Set()
        {
            awaiter.Set();
        }
    }


    public class ManualResetAwaitable<TResult>
    {
        private readonly ManualResetAwaiter<TResult> awaiter = new ManualResetAwaiter<TResult>();

        public IPseudoAwaiter<TResult> GetAwaiter()
        {
            return awaiter;
        }

        public void Reset()
        {
            awaiter.Reset();
        }

        public void Set(TResult result)
        {
            awaiter.Set(result);
        }
    }
}
