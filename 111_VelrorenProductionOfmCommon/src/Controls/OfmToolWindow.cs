// Written for this build: the first commit uses this window of the Ofm common assembly (the base
// of its tool windows and dialogs) but no part holds it. Only the members that its callers use.
using System.Windows;

namespace Velroren.Production.Ofm.Common.Controls
{
    /// <summary>
    /// Base of the Ofm tool windows. The windows look up their style by the key
    /// "OfmToolWindowStyle", which every tool window holds in its own resources; the style is a
    /// plain one (no window chrome of its own).
    /// </summary>
    public class OfmToolWindow : Window
    {
        public const string StyleKey = "OfmToolWindowStyle";

        public OfmToolWindow()
        {
            Resources[StyleKey] = new Style(typeof(OfmToolWindow));
        }
    }
}
