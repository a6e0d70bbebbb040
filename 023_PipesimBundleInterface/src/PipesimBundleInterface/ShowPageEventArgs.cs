/*
 * Event data pairing a page name with untyped Page and Tag objects that handlers must cast before
 * use.
 */
using System;

namespace PipesimBundleInterface
{
    public class ShowPageEventArgs : EventArgs
    {
        public object Tag { get; set; }
        public string PageName { get; set; }
        public object Page { get; set; }
    }
}
