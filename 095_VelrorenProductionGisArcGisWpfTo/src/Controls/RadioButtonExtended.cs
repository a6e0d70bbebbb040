using System.Windows.Controls;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// The radio button of the map server dialog.
    /// </summary>
    public class RadioButtonExtended : RadioButton
    {
    }
}
