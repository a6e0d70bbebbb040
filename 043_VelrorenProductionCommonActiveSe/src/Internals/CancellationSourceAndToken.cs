using System.Threading;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    /// <summary>
    /// The token a scheduled task runs under, with the source that cancels it. The source may be
    /// the scheduler's own, shared by all its tasks, or one made for this task alone.
    /// </summary>
    internal struct CancellationSourceAndToken
    {
        public CancellationSourceAndToken(CancellationTokenSource source, CancellationToken token)
        {
            Source = source;
            Token = token;
        }

        public CancellationTokenSource Source { get; }

        public CancellationToken Token { get; }

        /// <summary>Cancels the source and throws the cancellation on the task's token.</summary>
        public void CancelAndThrow()
        {
            Source.Cancel();
            Token.ThrowIfCancellationRequested();
        }
    }
}
