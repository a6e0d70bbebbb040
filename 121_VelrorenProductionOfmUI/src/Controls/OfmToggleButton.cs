using System.Windows.Controls.Primitives;

namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// Lets a toggle button act as an IOfmColumn, tagged with its ColumnType.
    /// </summary>
    public class OfmToggleButton : ToggleButton, IOfmColumn
    {
        public eGridHeadersEnum ColumnType { get; set; }
    }
}
