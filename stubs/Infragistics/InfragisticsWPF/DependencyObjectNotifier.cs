// Stand-in for Infragistics WPF (InfragisticsWPF), which can't be had here: a dependency object
// that reports changes of its properties through INotifyPropertyChanged.
using System.ComponentModel;
using System.Windows;

namespace Infragistics
{
    public partial class DependencyObjectNotifier : DependencyObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
