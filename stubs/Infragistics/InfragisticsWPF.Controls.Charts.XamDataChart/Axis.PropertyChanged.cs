// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart): an axis tells
// listeners about changes of its dependency properties (108's date labels follow its range).
using System.ComponentModel;
using System.Windows;

namespace Infragistics.Controls.Charts
{
    public abstract partial class Axis : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(e.Property.Name));
        }
    }
}
