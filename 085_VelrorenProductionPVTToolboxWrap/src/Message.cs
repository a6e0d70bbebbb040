using System;
namespace Velroren.Production.PVTToolboxWrapper {
    /// <summary>
    /// Represents the Message class in the Toolbox.
    ///
    /// Defines a class that holds the type, code and text of a single message.
    /// </summary>
    public partial class Message : IDisposable {
        public  pvtEnumErrorType type;
        public  pvtEnumErrorCode code;
        public  String message;
        public  int id;
        unsafe Velroren.PVTToolbox.Common.Message* m_pvtToolboxMessage;
        //==========================
        private unsafe void Unique() {
            if( m_pvtToolboxMessage != null ) {
                // The destructor runs before the memory is freed. Nulling the pointer afterward
                // makes repeated Dispose calls harmless.
                Module1.delete_m_pvtToolboxMessage( m_pvtToolboxMessage );
                Module1.delete( (void*) m_pvtToolboxMessage, (UInt64)sizeof( Velroren.PVTToolbox.Common.Message ) );
                m_pvtToolboxMessage = null;
            }
            // After disposal the managed fields read as an error with the default code and empty
            // text. The id field keeps its value.
            type = pvtEnumErrorType.pvtERRORTYPE_ERROR;
            code = pvtEnumErrorCode.pvtERRORCODE_DEFAULT;
            message = "";
            GC.KeepAlive( this );
        }
        //============================================================================
        /// <summary>
        /// A pointer to the native Message 
        ///
        /// This class merely encapsulates the native Message.
        /// 
        /// Note: This should only be used in other properties/methods of components declared 
        /// within the "PVTToolboxWrapper" namespace.
        /// </summary>
        public unsafe Velroren.PVTToolbox.Common.Message* PVTToolboxMessage {
            get {
                return m_pvtToolboxMessage;
            }
        }
        //============================================================================
        protected virtual void Dispose( bool inDisposing ) {
            if( inDisposing ) {
                Unique();
            }
        }
        public void Dispose() {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
    }
}
