/*
 * Builds a native plotting object in a 144-byte block, constructed in place from a toolbox-wrapper
 * object's pointer. An explicit Dispose releases it through DestroyNativeObject.
 */
namespace Velroren.Production.PVTServicesWrapper
{
    using Velroren.PVTToolbox.Common;
    using Velroren.PVTToolbox.IO;
    using Velroren.PVTToolbox.Model;

    public partial class CommonPlottingObject : System.IDisposable
    {
        /// <summary>
        /// Null when New returned null; otherwise it owns the constructed native object.
        /// </summary>
        private unsafe Velroren.PIPESIM.PVTServices.CommonPlottingObject* m_pvtServicesCommonPlottingObject;

        public unsafe CommonPlottingObject(Velroren.Production.PVTToolboxWrapper.CommonPlottingObject PVTToolboxWrapperCommonPlottingObject)
        {
            Velroren.PIPESIM.PVTServices.CommonPlottingObject* memory = (Velroren.PIPESIM.PVTServices.CommonPlottingObject*)NativeMethods.New(144ul);
            bool constructed = false;
            Velroren.PIPESIM.PVTServices.CommonPlottingObject* created;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods.ConstructCommonPlottingObject(memory, (Velroren.PVTToolbox.Common.CommonPlottingObject*)PVTToolboxWrapperCommonPlottingObject.PVTToolboxCommonPlottingObject);
                }
                else
                {
                    created = null;
                }
                // Set only when construction did not throw. The finally block therefore frees the
                // 144-byte block only on an exception, and a successful object stays owned by the
                // field.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.Delete(memory, 144ul);
                }
            }
            this.m_pvtServicesCommonPlottingObject = created;
            System.GC.KeepAlive(this);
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
            // Removes this object from finalization, since Dispose has already done the cleanup.
            System.GC.SuppressFinalize(this);
        }
    }
}
