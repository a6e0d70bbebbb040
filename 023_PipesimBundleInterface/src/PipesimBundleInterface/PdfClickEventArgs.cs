/*
 * Event data carrying one settable string, PdfName, for PDF-click handlers.
 */
using System;

namespace PipesimBundleInterface
{
    public class PdfClickEventArgs : EventArgs
    {
        public string PdfName { get; set; }
    }
}
