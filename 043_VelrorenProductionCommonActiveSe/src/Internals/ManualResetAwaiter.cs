using System;
using System.Threading.Tasks;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    /// <summary>
    /// A signal that stays set, completing every await, until it is reset; Set carries the value
    /// the awaits receive.
    /// </summary>
    internal class ManualResetAwaiter<TResult> : IPseudoAwaiter<TResult>
    {
        private volatile TaskCompletionSource<TResult> completion = new TaskCompletionSource<TResult>();

        public bool IsCompleted => completion.Task.IsCompleted;

        public TResult GetResult() => completion.Task.GetAwaiter().GetResult();

        public void OnCompleted(Action continuation) => completion.Task.ContinueWith(_ => continuation(), TaskScheduler.Current);

        public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);

        public void Set(TResult result) => completion.TrySetResult(result);

        public void Reset()
        {
            if (completion.Task.IsCompleted)
            {
                completion = new TaskCompletionSource<TResult>();
            }
        }
    }

    internal sealed class ManualResetAwaiter : ManualResetAwaiter<bool>, IPseudoAwaiter
    {
        void IPseudoAwaiter.GetResult() => GetResult();

        public void Set() => Set(true);
    }
}
