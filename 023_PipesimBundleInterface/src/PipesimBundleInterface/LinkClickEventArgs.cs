/*
 * Event data carrying one settable string, Address, for link-click handlers.
 */
using System;

namespace PipesimBundleInterface
{
    public class LinkClickEventArgs : EventArgs
    {
        public string Address { get; set; }
    }
}
