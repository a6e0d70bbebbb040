/*
 * Wraps a native error report so managed code can create it, add messages to it, clear it and ask
 * whether an error occurred. Each constructor allocates raw native storage through Module1, runs a
 * native constructor in it and keeps the resulting pointer. Dispose(true) runs the native
 * destructor, frees that storage and nulls the pointer. Each method ends with GC.KeepAlive(this)
 * so the wrapper is not collected while native code is still using its pointer.
 */
using System;
namespace Velroren.Production.PVTToolboxWrapper {
    /// <summary>
    /// Represents the ErrorReport class in the Toolbox.
    ///
    /// Defines a class that stores a collection of Message instances.
    /// </summary>
    public partial class ErrorReport:IDisposable {
        /// <summary>
        /// The owned native object; null if allocation returned null or after Unique has released
        /// it.
        /// </summary>
        unsafe Velroren.PVTToolbox.Common.ErrorReport* m_pvtToolboxErrorReport;
        //----------------------------------------------------------
        public unsafe ErrorReport( Velroren.PVTToolbox.Common.ErrorReport* ptrPVTToolboxErrorReport ) {
            // Only raw storage the size of the native type is taken here; the native constructor
            // runs separately inside the try block.
            Velroren.PVTToolbox.Common.ErrorReport* memory = (Velroren.PVTToolbox.Common.ErrorReport*) Module1.@new( (UInt64)sizeof( Velroren.PVTToolbox.Common.ErrorReport ) );
            bool constructed = false;
            Velroren.PVTToolbox.Common.ErrorReport* created = null;
            try {
                // If allocation returned null, no constructor runs and created stays null.
                if( memory != null ) {
                    created = Module1.new_m_pvtToolboxErrorReport( memory, ptrPVTToolboxErrorReport );
                }
                // This is reached only if the native constructor returned without throwing.
                constructed = true;
            } finally {
                // If the native constructor threw, the raw storage is freed here so it does not
                // leak, and the exception still propagates.
                if( !constructed ) {
                    Module1.delete( (void*) memory, (UInt64)sizeof( Velroren.PVTToolbox.Common.ErrorReport ) );
                }
            }
            // The field is set only after construction succeeded, so it never points at half-built
            // memory.
            m_pvtToolboxErrorReport = created;
            GC.KeepAlive( this );
        }
        //----------------------------------------------------------
        public unsafe ErrorReport() {
            Velroren.PVTToolbox.Common.ErrorReport* memory = (Velroren.PVTToolbox.Common.ErrorReport*) Module1.@new( (UInt64)sizeof( Velroren.PVTToolbox.Common.ErrorReport ) );
            bool constructed = false;
            Velroren.PVTToolbox.Common.ErrorReport* created = null;
            try {
                if( memory != null ) {
                    created = Module1.new_m_pvtToolboxErrorReport( memory );
                }
                constructed = true;
            } finally {
                if( !constructed ) {
                    Module1.delete( (void*) memory, (UInt64)sizeof( Velroren.PVTToolbox.Common.ErrorReport ) );
                }
            }
            m_pvtToolboxErrorReport = created;
            GC.KeepAlive( this );
        }
        //----------------------------------------------------------
        private unsafe void Unique() {
            if( m_pvtToolboxErrorReport != null ) {
                // The destructor must run before the storage is freed; in the reverse order it
                // would run on released memory.
                Module1.delete_m_pvtToolboxErrorReport( m_pvtToolboxErrorReport );
                Module1.delete( (void*) m_pvtToolboxErrorReport, (UInt64)sizeof( Velroren.PVTToolbox.Common.ErrorReport ) );
                // Nulling the pointer makes a second Dispose do nothing.
                m_pvtToolboxErrorReport = null;
            }
            GC.KeepAlive( this );
        }
        //----------------------------------------------------------
        public unsafe void Add( Message message ) {
            Velroren.PVTToolbox.Common.ErrorReport* aux = m_pvtToolboxErrorReport;
            // A null message throws here, before any native call is made.
            Velroren.PVTToolbox.Common.Message* auxm = message.PVTToolboxMessage;
            Module1.ErrorReport_Add( aux, auxm );
            GC.KeepAlive( this );
        }
        //----------------------------------------------------------
        public unsafe void Clear() {
            Module1.ErrorReport_Clear( m_pvtToolboxErrorReport );
            GC.KeepAlive( this );
        }
        //----------------------------------------------------------
        public unsafe Boolean ErrorOccurred() {

            Boolean returnValue = Module1.ErrorReport_ErrorOccurred( m_pvtToolboxErrorReport );
            GC.KeepAlive( this );

            return returnValue;
        }

        //----------------------------------------------------------
        /// <summary>
        /// A pointer to the native ErrorReport 
        ///
        /// This class merely encapsulates the native ErrorReport.
        /// 
        /// Note: This should only be used in other properties/methods of components declared 
        /// within the "PVTToolboxWrapper" namespace.
        /// </summary>
        public unsafe Velroren.PVTToolbox.Common.ErrorReport* PVTToolboxErrorReport {
            get {
                return m_pvtToolboxErrorReport;
            }
        }
        //----------------------------------------------------------
        protected virtual void Dispose( bool inDisposing ) {
            // Native cleanup happens only on an explicit Dispose; a call with false does nothing.
            if ( inDisposing) {
                Unique();
            }
        }
        public void Dispose() {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
    }
}
