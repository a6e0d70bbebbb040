/*
 * Exposes the native compositional fluid pointer and ties its release to IDisposable, calling
 * DestroyNativeObject only on an explicit Dispose.
 */
namespace Velroren.Production.PVTServicesWrapper
{
    using Velroren.PVTToolbox.Common;
    using Velroren.PVTToolbox.IO;
    using Velroren.PVTToolbox.Model;

    public partial class CompositionalFluid : System.IDisposable
    {
        private unsafe Velroren.PIPESIM.PVTServices.CompositionalFluid* m_pvtServicesCompositionalFluid;

        /// <summary>
        /// Returns the stored raw pointer, not a copy of the object, so its lifetime is that of
        /// this wrapper.
        /// </summary>
        public unsafe Velroren.PIPESIM.PVTServices.CompositionalFluid* PVTServicesCompositionalFluid
        {
            get
            {
                return this.m_pvtServicesCompositionalFluid;
            }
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
