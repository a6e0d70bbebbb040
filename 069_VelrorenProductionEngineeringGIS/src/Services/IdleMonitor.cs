/*
 * Tracks work in progress: Enter clears the idle flag and returns a handle whose disposal sets it
 * again.
 */
using System;
using System.Reactive.Disposables;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public class IdleMonitor
    {
        /// <summary>
        /// Volatile, so reads on other threads see the latest write.
        /// </summary>
        volatile bool isIdle = true;

        public IDisposable Enter()
        {
            isIdle = false;
            return Disposable.Create(() => isIdle = true);
        }

        public bool IsIdle
        {
            get { return isIdle; }
        }
    }
}
