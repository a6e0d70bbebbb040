/*
 * Exposes four services behind one disposable handle, using the dispose pattern: explicit Dispose
 * and the finalizer both call the subclass's Dispose(bool), passing true and false respectively.
 */
using System;
using System.ComponentModel;

namespace Velroren.Ocean.Coordinates.Standalone
{
    public abstract class CoordinateServiceHandle : IDisposable
    {
        public abstract ICoordinateService CoordinateService { get; }
        public abstract IEngineService EngineService         { get; }
        public abstract ISwapService SwapService             { get; }
        public abstract ICatalogService CatalogService       { get; }

        /// <summary>
        /// The internal constructor limits subclasses to this assembly.
        /// </summary>
        internal CoordinateServiceHandle() { }

        protected abstract void Dispose(bool disposing);

        public void Dispose()
        {
            Dispose(true);
            // Skips the finalizer once cleanup has already run explicitly.
            GC.SuppressFinalize(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        ~CoordinateServiceHandle()
        {
            Dispose(false);
        }
    }
}
