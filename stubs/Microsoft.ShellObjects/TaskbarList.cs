// Stand-in for the Windows shell's taskbar list COM interface (ITaskbarList4), absent off Windows:
// only the members that 015's TaskbarBase calls. There is no shell taskbar here, so the button's
// progress goes nowhere; TaskbarBase creates this only on Windows 7 and later.
using System;

namespace Microsoft.ShellObjects
{
    public enum tagTBPFLAG
    {
    }

    public interface ITaskbarList4
    {
        void HrInit();

        void SetProgressState(IntPtr hwnd, tagTBPFLAG flags);

        void SetProgressValue(IntPtr hwnd, ulong completed, ulong total);
    }

    public class CoTaskbarListClass : ITaskbarList4
    {
        public void HrInit()
        {
        }

        public void SetProgressState(IntPtr hwnd, tagTBPFLAG flags)
        {
        }

        public void SetProgressValue(IntPtr hwnd, ulong completed, ulong total)
        {
        }
    }
}
