// Stand-in for the OLE DB Service Component, whose Data Link dialog is a Windows COM component
// that this machine lacks: only the members that 113 calls. Prompting fails as it does where the
// component is not registered.
using System.Runtime.InteropServices;

namespace MSDASC
{
    public class DataLinks
    {
        /// <summary>
        /// Window that owns the prompt.
        /// </summary>
        public int hWnd { get; set; }

        public object PromptNew()
        {
            throw NotRegistered();
        }

        public bool PromptEdit(ref object ppADOConnection)
        {
            throw NotRegistered();
        }

        private static COMException NotRegistered()
        {
            return new COMException("The OLE DB Data Link dialog is not installed on this machine.", unchecked((int)0x80040154));
        }
    }

    public class DataLinksClass : DataLinks
    {
    }
}
