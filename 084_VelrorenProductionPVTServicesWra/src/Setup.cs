/*
 * Wraps a native setup object held in a 1-byte block, constructed in place from a toolbox-wrapper
 * setup. An explicit Dispose frees the block and clears the pointer.
 */
namespace Velroren.Production.PVTServicesWrapper
{
    using Velroren.PVTToolbox.Common;
    using Velroren.PVTToolbox.IO;
    using Velroren.PVTToolbox.Model;

    public partial class Setup : System.IDisposable
    {
        private unsafe Velroren.PIPESIM.PVTServices.Setup* m_pvtServicesSetup;

        public unsafe Setup(Velroren.Production.PVTToolboxWrapper.Setup PVTToolboxWrapperSetup)
        {
            // The 1-byte size here must match the size given to both Delete calls.
            Velroren.PIPESIM.PVTServices.Setup* memory = (Velroren.PIPESIM.PVTServices.Setup*)NativeMethods.New(1ul);
            bool constructed = false;
            Velroren.PIPESIM.PVTServices.Setup* created;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods.ConstructSetup(memory, (Velroren.PVTToolbox.Model.Setup*)PVTToolboxWrapperSetup.PVTToolboxSetup);
                }
                else
                {
                    created = null;
                }
                // Set only if construction returned; on an exception, the finally block frees the
                // block.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.Delete(memory, 1ul);
                }
            }
            this.m_pvtServicesSetup = created;
            global::System.GC.KeepAlive(this);
        }

        private unsafe void DestroyNativeObject()
        {
            // Frees the block with the same size it was allocated with.
            NativeMethods.Delete(this.m_pvtServicesSetup, 1ul);
            // Cleared so the wrapper no longer holds the freed address.
            this.m_pvtServicesSetup = null;
            global::System.GC.KeepAlive(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DestroyNativeObject();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Dispose has already released the native block, so finalization is suppressed.
            System.GC.SuppressFinalize(this);
        }
    }
}
