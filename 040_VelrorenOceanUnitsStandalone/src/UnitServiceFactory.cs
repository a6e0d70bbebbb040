/*
 * Hands out one shared unit service handle, creating it under a lock on first request and reusing
 * it afterwards; releasing clears it so the next request builds a new one.
 */
using Velroren.Ocean.Units.Impl;

namespace Velroren.Ocean.Units.Standalone
{
    public static class UnitServiceFactory
    {
        private static UnitServiceHandle handle;
        private static readonly object handleLock = new object();

        public static UnitServiceHandle CreateUnitServiceHandle()
        {
            if (handle == null)
            {
                lock (handleLock)
                {
                    // Checked again inside the lock because another thread may have created the
                    // handle between the outer check and taking the lock.
                    if (handle == null)
                    {
                        handle = new UnitServiceHandleImpl();
                        return handle;
                    }
                }
            }

            return handle;
        }

        internal static void ReleaseUnitServiceHandle()
        {
            if (handle != null)
            {
                lock (handleLock)
                {
                    if (handle != null)
                    {
                        handle = null;
                    }
                }
            }
        }
    }
}
