/*
 * Builds a native flash object in a 24-byte block, constructed in place from a toolbox-wrapper
 * flash, and releases it on an explicit Dispose.
 */
namespace Velroren.Production.PVTServicesWrapper
{
    using Velroren.PVTToolbox.Common;
    using Velroren.PVTToolbox.IO;
    using Velroren.PVTToolbox.Model;

    public partial class Flash : System.IDisposable
    {
        /// <summary>
        /// Null if New returned null; otherwise it holds the constructed native object.
        /// </summary>
        private unsafe Velroren.PIPESIM.PVTServices.Flash* m_pvtServicesFlash;

        public unsafe Flash(Velroren.Production.PVTToolboxWrapper.Flash PVTToolboxWrapperFlash)
        {
            Velroren.PIPESIM.PVTServices.Flash* memory = (Velroren.PIPESIM.PVTServices.Flash*)NativeMethods.New(24ul);
            bool constructed = false;
            Velroren.PIPESIM.PVTServices.Flash* created;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods.ConstructFlash(memory, (Velroren.PVTToolbox.Model.Flash*)PVTToolboxWrapperFlash.PVTToolboxFlash);
                }
                else
                {
                    created = null;
                }
                // Reached only when construction did not throw. Otherwise the finally block frees
                // the 24-byte block, the exception propagates, and no object is left behind.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.Delete(memory, 24ul);
                }
            }
            this.m_pvtServicesFlash = created;
            global::System.GC.KeepAlive(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // With false, nothing is released.
            if (disposing)
            {
                this.DestroyNativeObject();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
