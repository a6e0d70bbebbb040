/*
 * Turns license-connection callbacks into window messages posted to the application's main window.
 * connectionLost and connectionReestablished walk the same pointer chain from the module state to
 * a window handle, and post nothing if any link in it is null. Dispose runs Cleanup and then the
 * base Dispose.
 */
using Velroren.License;

using System;
using System.Runtime.ExceptionServices;

namespace OFMDataAccess
{
    class OfmLicenseFailureHandler : ICallback, IDisposable
    {
        public OfmLicenseFailureHandler()
        {
        }

        private void Cleanup()
        {
        }

        public override void licenseLost(string feature)
        {
        }

        public override unsafe void connectionLost(string feature, int num, int total, int interval)
        {
            if (num == 1)
            {
                // Reads the pointer stored 4 bytes into the module state, then the pointer 32
                // bytes into that; the int 32 bytes into the second pointer is used as the window
                // handle.
                byte* cWinApp = (byte*)*(int*)((byte*)Module1.AfxGetModuleState() + 4);
                if (!(null == cWinApp))
                {
                    byte* pMainWnd = (byte*)*(int*)(cWinApp + 32);
                    if (!(null == pMainWnd))
                    {
                        // On the first loss report this posts 1135 with lParam 0, and
                        // connectionReestablished posts the same message with lParam 1.
                        Module1.PostMessageA(new IntPtr(*(int*)(pMainWnd + 32)), 1135u /*0x46F*/, 0u, 0);
                    }
                }
            }
            else if (num >= 2)
            {
                byte* cWinApp = (byte*)*(int*)((byte*)Module1.AfxGetModuleState() + 4);
                if (!(null == cWinApp))
                {
                    byte* pMainWnd = (byte*)*(int*)(cWinApp + 32);
                    if (!(null == pMainWnd))
                    {
                        // From the second report on, the flag is set before posting, so it is in
                        // place before the window handles 1136.
                        Module1.SetSkipSaveDlg();
                        Module1.PostMessageA(new IntPtr(*(int*)(pMainWnd + 32)), 1136u /*0x470*/, 0u, 0);
                    }
                }
            }
        }

        public override unsafe void connectionReestablished(string feature, int num)
        {
            // Any num of 1 or more posts; num of 0 or below does nothing.
            if (num >= 1)
            {
                byte* cWinApp = (byte*)*(int*)((byte*)Module1.AfxGetModuleState() + 4);
                if (!(null == cWinApp))
                {
                    byte* pMainWnd = (byte*)*(int*)(cWinApp + 32);
                    if (!(null == pMainWnd))
                    {
                        Module1.PostMessageA(new IntPtr(*(int*)(pMainWnd + 32)), 1135u /*0x46F*/, 0u, 1);
                    }
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Cleanup();
                }
                finally
                {
                    // The finally block makes base.Dispose run even if Cleanup throws.
                    base.Dispose();
                }
            }
        }

        public override sealed void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
