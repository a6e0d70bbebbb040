using System.Collections.ObjectModel;

namespace Velroren.Production.Engineering.Simulation
{
    /// <summary>The observable list of a task's log entries.</summary>
    public class RangeObservableCollection<T> : ObservableCollection<T>
    {
    }
}
