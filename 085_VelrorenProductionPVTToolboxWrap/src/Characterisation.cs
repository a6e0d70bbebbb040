/*
 * Owns one native Characterisation object for managed code. The constructor allocates an 8-byte
 * native block and constructs into it, PVTToolboxCharacterisation hands the raw pointer to other
 * code, and Dispose destroys and frees the block.
 */
using Velroren.PVTToolbox.Model;
using System;

namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class Characterisation : IDisposable
    {
        private unsafe Velroren.PVTToolbox.Model.Characterisation* m_pvtToolboxCharacterisation;

        public unsafe Characterisation()
        {
            // Allocation and construction are separate steps, so a native constructor that throws
            // leaves an allocated block that the finally below must free.
            Velroren.PVTToolbox.Model.Characterisation* memory = (Velroren.PVTToolbox.Model.Characterisation*)Module1.@new(8ul);
            bool constructed = false;
            try
            {
                this.m_pvtToolboxCharacterisation = memory != null ? Module1.ConstructCharacterisation(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 8ul);
            }
            GC.KeepAlive((object)this);
        }

        private unsafe void ReleaseNative()
        {
            Velroren.PVTToolbox.Model.Characterisation* characterisation = this.m_pvtToolboxCharacterisation;
            if (characterisation != null)
            {
                Module1.DestroyCharacterisation(characterisation);
                Module1.delete((void*)characterisation, 8ul);
                // Clearing the field makes a second Dispose do nothing, because the null check
                // then skips the destroy and the delete.
                this.m_pvtToolboxCharacterisation = null;
            }
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Returns the owned pointer itself. It is null after Dispose, and the caller must not free
        /// it.
        /// </summary>
        public unsafe Velroren.PVTToolbox.Model.Characterisation* PVTToolboxCharacterisation
        {
            get
            {
                return this.m_pvtToolboxCharacterisation;
            }
        }

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                this.ReleaseNative();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
