/*
 * Disposes an object through an extension call, skipping null references.
 */
using System;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public static class DisposableExtensions
    {
        public static void TryDispose(this IDisposable disposable)
        {
            // Calling an extension method on a null reference doesn't throw, so null arrives here.
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
