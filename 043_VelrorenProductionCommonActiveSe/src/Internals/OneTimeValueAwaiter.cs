using System;
using System.Threading.Tasks;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    /// <summary>
    /// An awaitable that is completed once, with a value or an exception; disposing it before
    /// then fails it with <see cref="ObjectDisposedException"/>. Continuations run on the task
    /// scheduler of the code that awaited, so an active object's awaits stay on its own queue.
    /// </summary>
    internal sealed class OneTimeValueAwaiter<TResult> : IPseudoAwaitable<TResult>, IPseudoAwaiter<TResult>, IDisposable
    {
        private readonly TaskCompletionSource<TResult> completion = new TaskCompletionSource<TResult>();

        public bool IsCompleted => completion.Task.IsCompleted;

        public IPseudoAwaiter<TResult> GetAwaiter() => this;

        public TResult GetResult() => completion.Task.GetAwaiter().GetResult();

        public void SetResult(TResult result) => completion.TrySetResult(result);

        public void SetException(Exception exception) => completion.TrySetException(exception);

        public void Dispose() => completion.TrySetException(new ObjectDisposedException(nameof(OneTimeValueAwaiter<TResult>)));

        public void OnCompleted(Action continuation) => completion.Task.ContinueWith(_ => continuation(), TaskScheduler.Current);

        public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
    }
}
