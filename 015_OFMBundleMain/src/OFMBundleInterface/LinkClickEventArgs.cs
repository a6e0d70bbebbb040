using System;

namespace OFMBundleInterface
{
    /// <summary>
    /// This handles a link click that is not a PDF and not a page change.
    /// </summary>
    public class LinkClickEventArgs : EventArgs
    {
        /// <summary>
        /// This stores the file name or the URL.
        /// </summary>
        public string Address { get; set; }
    }
}
