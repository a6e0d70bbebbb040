// Stand-in for ActiveX Data Objects, a Windows COM library that this machine lacks: only the
// members that 113 calls. Opening a connection fails as it does where ADO is not registered.
using System.Runtime.InteropServices;

namespace ADODB
{
    public enum SchemaEnum
    {
        adSchemaColumns = 4
    }

    public enum ObjectStateEnum
    {
        adStateClosed = 0,
        adStateOpen = 1
    }

    public interface Recordset
    {
        bool EOF { get; }

        void MoveNext();
    }

    public class Connection
    {
        /// <summary>
        /// REGDB_E_CLASSNOTREG: the COM class is not registered.
        /// </summary>
        internal const int ClassNotRegistered = unchecked((int)0x80040154);

        public string ConnectionString { get; set; }

        /// <summary>
        /// The connection never opens, so it is always closed.
        /// </summary>
        public int State
        {
            get { return (int)ObjectStateEnum.adStateClosed; }
        }

        public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
        {
            throw new COMException("ActiveX Data Objects are not installed on this machine.", ClassNotRegistered);
        }

        /// <summary>
        /// The connection never opens, so there is nothing to close.
        /// </summary>
        public void Close()
        {
        }

        public Recordset OpenSchema(SchemaEnum Schema, object Restrictions, object SchemaID)
        {
            throw new COMException("Operation is not allowed when the object is closed.");
        }
    }

    public class ConnectionClass : Connection
    {
    }
}
