using System.ComponentModel;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    /// <summary>
    /// Selectable named color with change and error notification.
    /// </summary>
    public interface IColorSelectionViewModel : INotifyPropertyChanged, IErrorNotifyViewModel, IDataErrorInfo
    {
        int Id { get; set; }
        string Name { get; set; }

        Color Color { get; set; }
    }
}
