using System;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// Background work that the view model's cancellation token guards: a task started off the UI
    /// thread, and work that follows one when it ends. Both are kept while they run.
    /// </summary>
    public abstract partial class ViewModel
    {
        /// <summary>Starts work on a background thread with the view model's cancellation token.</summary>
        protected Task<T> StartTask<T>(Func<CancellationToken, T> work)
        {
            var token = CancellationTokenSource.Token;
            return (Task<T>)RegisterTask(Task.Run(() => work(token), token));
        }

        /// <summary>Runs work once the antecedent has ended, with the view model's cancellation token.</summary>
        protected Task ContinueTask<T>(Task<T> antecedent, Action<Task<T>, CancellationToken> work)
        {
            var token = CancellationTokenSource.Token;
            return RegisterTask(antecedent.ContinueWith(task => work(task, token), token, TaskContinuationOptions.None, TaskScheduler.Default));
        }
    }
}
