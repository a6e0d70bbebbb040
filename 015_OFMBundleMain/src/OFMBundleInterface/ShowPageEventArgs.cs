using System;

namespace OFMBundleInterface
{
    /// <summary>
    /// This handles a link click that is a link to a page.
    /// </summary>
    public class ShowPageEventArgs : EventArgs
    {
        /// <summary>
        /// This stores the name of the HTML page to show.
        /// </summary>
        public string PageName { get; set; }

        /// <summary>
        /// This stores the Page.
        /// </summary>
        public object Page { get; set; }

        /// <summary>
        /// This stores some extra information called Tag.
        /// </summary>
        public object Tag { get; set; }
    }
}
