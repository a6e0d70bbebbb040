using System.Collections.ObjectModel;

namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// The workspace colours a curve colour is picked from.
    /// </summary>
    public class OfmColorCollection : ObservableCollection<OfmColorClass>
    {
    }
}
