/*
 * Owns a native file-reader pointer and tears it down on an explicit Dispose, running its
 * destructor first and then freeing its 8-byte block.
 */
namespace Velroren.Production.PVTServicesWrapper
{
    using Velroren.PVTToolbox.Common;
    using Velroren.PVTToolbox.IO;
    using Velroren.PVTToolbox.Model;

    public partial class MFLFileReader : System.IDisposable
    {
        private unsafe Velroren.PIPESIM.PVTServices.MFLFileReader* m_MFLFileReader;

        private unsafe void DestroyNativeObject()
        {
            Velroren.PIPESIM.PVTServices.MFLFileReader* native = this.m_MFLFileReader;
            // A null field means there is nothing to release. The field is reset below, so a
            // second Dispose skips this block.
            if (native != null)
            {
                // The destructor must run before Delete frees the memory the object lives in.
                NativeMethods.DestroyMFLFileReader((Velroren.PVTToolbox.IO.MFLFileReader*)native);
                NativeMethods.Delete(native, 8ul);
                this.m_MFLFileReader = null;
            }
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
            System.GC.SuppressFinalize(this);
        }
    }
}
