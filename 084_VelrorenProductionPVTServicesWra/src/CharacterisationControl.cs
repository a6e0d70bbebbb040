/*
 * Wraps a native services object built from a toolbox-wrapper object. The constructor allocates an
 * 8-byte native block and constructs the object in place from the toolbox pointer, and the
 * property hands that pointer to other code. Dispose runs the native destructor and then frees the
 * block. The field is the only shared state: it stays null if allocation returned null, and it is
 * reset to null after teardown, so a repeated Dispose does nothing.
 */
namespace Velroren.Production.PVTServicesWrapper
{
    using Velroren.PVTToolbox.Common;
    using Velroren.PVTToolbox.IO;
    using Velroren.PVTToolbox.Model;

    public class CharacterisationControl : System.IDisposable
    {
        /// <summary>
        /// Owned native pointer, null before a successful construction and after disposal.
        /// </summary>
        private unsafe Velroren.PIPESIM.PVTServices.CharacterisationControl* m_pvtServicesCharacterisationControl;

        public unsafe Velroren.PIPESIM.PVTServices.CharacterisationControl* PVTServicesCharacterisationControl
        {
            get
            {
                return this.m_pvtServicesCharacterisationControl;
            }
        }

        public unsafe CharacterisationControl(Velroren.Production.PVTToolboxWrapper.CharacterisationControl PVTToolboxWrapperCharacterisationControl)
        {
            // The size 8 must match the size given to Delete in the finally block and in
            // DestroyNativeObject.
            Velroren.PIPESIM.PVTServices.CharacterisationControl* memory = (Velroren.PIPESIM.PVTServices.CharacterisationControl*)NativeMethods.New(8ul);
            bool constructed = false;
            Velroren.PIPESIM.PVTServices.CharacterisationControl* created;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods.ConstructCharacterisationControl(memory, (Velroren.PVTToolbox.Model.CharacterisationControl*)PVTToolboxWrapperCharacterisationControl.PVTToolboxCharacterisationControl);
                }
                else
                {
                    created = null;
                }
                // Reached only if construction returned without throwing. If it throws, the flag
                // stays false and the finally block frees the raw block before the exception
                // propagates.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.Delete(memory, 8ul);
                }
            }
            this.m_pvtServicesCharacterisationControl = created;
            // Keeps this wrapper reachable until the native pointer has been stored.
            global::System.GC.KeepAlive(this);
        }

        private unsafe void DestroyNativeObject()
        {
            Velroren.PIPESIM.PVTServices.CharacterisationControl* native = this.m_pvtServicesCharacterisationControl;
            // A null pointer means allocation failed or the memory was already freed, and then
            // neither the destructor nor Delete runs.
            if (native != null)
            {
                // The services pointer is cast to the toolbox model type, which is the type the
                // destroy call takes.
                NativeMethods.DestroyCharacterisationControl((Velroren.PVTToolbox.Model.CharacterisationControl*)native);
                NativeMethods.Delete(native, 8ul);
                this.m_pvtServicesCharacterisationControl = null;
            }
            global::System.GC.KeepAlive(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose frees native memory; a call with false releases nothing.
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
