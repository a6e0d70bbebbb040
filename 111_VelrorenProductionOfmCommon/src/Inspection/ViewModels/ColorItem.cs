// Written for this build: the first commit uses this class of the Ofm common inspector but no part
// holds it. Only the members that its callers use.
using System.ComponentModel;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    /// One colour of an editable colour list; a change of colour is raised, so the list reports
    /// it.
    /// </summary>
    public class ColorItem : INotifyPropertyChanged
    {
        private Color color;

        public ColorItem(Color color)
        {
            this.color = color;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Color)));
            }
        }
    }
}
