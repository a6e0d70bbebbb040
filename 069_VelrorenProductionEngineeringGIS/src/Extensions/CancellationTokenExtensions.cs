using System.Threading;
using Velroren.Production.Engineering.GISNetwork.Services;
namespace Velroren.Production.Engineering.GISNetwork.Extensions
{
    public static class CancellationTokenExtensions
    {
        /// <summary>
        /// If extension method was called on cancelled token then aborts the given visual transaction and
        /// thows OperationCanceledException
        /// </summary>
        /// <param name="token"></param>
        /// <param name="transaction"></param>
        public static void ThrowAndAbortTransactionIfCancellationRequested(this CancellationToken token, IVisualTransaction transaction)
        {
            if (token.IsCancellationRequested)
            {
                transaction.Abort();
                token.ThrowIfCancellationRequested();
            }
        }
    }
}
