// Written for this build: the first commit's printers and batch dialog call this helper of the
// print manager but no part holds it.
using System;
using System.Windows.Threading;

namespace Velroren.Production.Ofm.PrintManager.Utilities
{
    public static class WpfRenderingHelper
    {
        /// <summary>
        /// Runs the work queued on the current dispatcher down to background priority (layout,
        /// rendering, input), so the screen and the views to print are up to date.
        /// </summary>
        public static void DoEvents()
        {
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
        }
    }

    /// <summary>What kind of printer a print queue is.</summary>
    internal enum PrinterType
    {
        Physical,
        Virtual,
        NotFound
    }
}
