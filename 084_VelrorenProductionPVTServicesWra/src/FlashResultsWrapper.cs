/*
 * Wraps a 6816-byte native flash-results object, built either from an existing services pointer or
 * from a toolbox-wrapper object. Both constructors share one allocation pattern: allocate,
 * construct in place, free the block only if construction throws, then store the pointer. The
 * property hands the stored pointer to other code, and an explicit Dispose releases it through
 * DestroyNativeObject.
 */
namespace Velroren.Production.PVTServicesWrapper
{
    using Velroren.PVTToolbox.Common;
    using Velroren.PVTToolbox.IO;
    using Velroren.PVTToolbox.Model;

    public partial class FlashResults : System.IDisposable
    {
        private unsafe Velroren.PIPESIM.PVTServices.FlashResults* m_pvtServicesFlashResults;

        public unsafe Velroren.PIPESIM.PVTServices.FlashResults* PVTServicesFlashResults
        {
            get
            {
                return this.m_pvtServicesFlashResults;
            }
        }

        /// <summary>
        /// Builds a new native object from an existing services pointer, cast to the toolbox
        /// results type that ConstructFlashResults takes.
        /// </summary>
        public unsafe FlashResults(Velroren.PIPESIM.PVTServices.FlashResults* ptrPVTServicesFlashResults)
        {
            Velroren.PIPESIM.PVTServices.FlashResults* memory = (Velroren.PIPESIM.PVTServices.FlashResults*)NativeMethods.New(6816ul);
            bool constructed = false;
            Velroren.PIPESIM.PVTServices.FlashResults* created;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods.ConstructFlashResults(memory, (Velroren.PVTToolbox.Common.FlashResults*)ptrPVTServicesFlashResults);
                }
                else
                {
                    created = null;
                }
                // Set only after construction returns; if ConstructFlashResults throws, the
                // finally block frees the 6816-byte block.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    // The size must equal the one passed to New.
                    NativeMethods.Delete(memory, 6816ul);
                }
            }
            this.m_pvtServicesFlashResults = created;
            // Keeps the wrapper reachable until the field has been assigned.
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Follows the same sequence as the pointer overload, but the source is the toolbox
        /// wrapper's own pointer.
        /// </summary>
        public unsafe FlashResults(Velroren.Production.PVTToolboxWrapper.FlashResults pvtToolboxWrapperFlashResults)
        {
            Velroren.PIPESIM.PVTServices.FlashResults* memory = (Velroren.PIPESIM.PVTServices.FlashResults*)NativeMethods.New(6816ul);
            bool constructed = false;
            Velroren.PIPESIM.PVTServices.FlashResults* created;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods.ConstructFlashResults(memory, (Velroren.PVTToolbox.Common.FlashResults*)pvtToolboxWrapperFlashResults.PVTToolboxFlashResults);
                }
                else
                {
                    created = null;
                }
                // A null from New skips construction yet still counts as done, so the field ends
                // up null.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.Delete(memory, 6816ul);
                }
            }
            this.m_pvtServicesFlashResults = created;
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
            System.GC.SuppressFinalize(this);
        }
    }
}
