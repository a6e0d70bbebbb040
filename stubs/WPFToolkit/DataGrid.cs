// Stand-in for the WPF Toolkit, which can't be had here: its DataGrid hands on to the .NET
// Framework's DataGrid, which does the same work.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/wpf/2008/toolkit", "Microsoft.Windows.Controls")]

namespace Microsoft.Windows.Controls
{
    public class DataGrid : System.Windows.Controls.DataGrid { }
}
