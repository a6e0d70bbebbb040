/*
 * Declares a single method through which an implementer returns the header text it provides for
 * clipboard output.
 */
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Engineering.Model.Infrastructure;
using ListBox = System.Windows.Controls.ListBox;
using ScrollBar = System.Windows.Controls.Primitives.ScrollBar;
using TextBox = System.Windows.Controls.TextBox;

namespace Velroren.Production.Engineering.UI.Grid
{
    public interface IClipboardHeaderProvider
    {
        /// <summary>
        /// Returns the header text as one string.
        /// </summary>
        string GetClipboardHeaderText();
    }
}
