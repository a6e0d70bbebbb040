using System.ComponentModel;
using System.Windows.Media;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Toc
{
    /// <summary>
    /// One row of a table of contents: a legend item, or (as a TocGroup) a map layer. A row that
    /// holds its map layer in Custom switches that layer; a row with no Custom is an entry of its
    /// group's legend.
    /// </summary>
    public class TocLayer : INotifyPropertyChanged
    {
        private string _name;
        private bool _visible;
        private bool _canBeChecked;
        private bool _isSelected;
        private bool _hasSymbol;
        private ImageSource _imageSymbol;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged("Name"); }
        }

        /// <summary>
        /// Raised only on a real change: the TOC models write a change back to the map.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible != value)
                {
                    _visible = value;
                    OnPropertyChanged("Visible");
                }
            }
        }

        public bool CanBeChecked
        {
            get { return _canBeChecked; }
            set { _canBeChecked = value; OnPropertyChanged("CanBeChecked"); }
        }

        /// <summary>
        /// Raised only on a real change: the TOC models select the layer in the map on it.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public bool HasSymbol
        {
            get { return _hasSymbol; }
            set { _hasSymbol = value; OnPropertyChanged("HasSymbol"); }
        }

        public ImageSource ImageSymbol
        {
            get { return _imageSymbol; }
            set { _imageSymbol = value; OnPropertyChanged("ImageSymbol"); }
        }

        /// <summary>
        /// The map layer of this row, or null for a legend entry.
        /// </summary>
        public object Custom { get; set; }

        /// <summary>
        /// The layer row this entry belongs to.
        /// </summary>
        public TocGroup Group { get; set; }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
