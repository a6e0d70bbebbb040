using System;

namespace OFMBundleInterface
{
    /// <summary>
    /// This handles a link click that is a PDF to show.
    /// </summary>
    public class PdfClickEventArgs : EventArgs
    {
        /// <summary>
        /// This stores the name of the PDF to show.
        /// </summary>
        public string PdfName { get; set; }
    }
}
