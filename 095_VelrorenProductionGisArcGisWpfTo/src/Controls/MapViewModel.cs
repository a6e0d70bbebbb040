using ESRI.ArcGIS.Client;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// View-model holding the layout settings of the map user-control.
    /// </summary>
    public class MapViewModel : INotifyPropertyChanged, IDisposable
    {
    #region Custom Events
        /// <summary>
        /// Occurs when the view-model is disposed. This event 
        /// is used when the user-control is deployed inside a popup, 
        /// to raise a notification about the closure of a popup.
        /// </summary>
        public event EventHandler<EventArgs> OnViewModelDisposed;
    #endregion

    #region Properties
        private IMapControl _mapControl;
        public IMapControl MapControl
	    {
            get { return _mapControl; }
            set { _mapControl = value; }
	    }
        private MapUserControl _mapUserControl;
        public MapUserControl UserControl
	    {
            get { return _mapUserControl; }
            internal set { _mapUserControl = value; }
	    }

        /// <summary>
        /// These strings are both keys in Properties and the PropertyChanged names, so they must
        /// equal the property names.
        /// </summary>
        public static string MARGIN = "Margin";
        public static string HEIGHT = "Height";
        public static string WIDTH = "Width";
        /// <summary>
        /// The text matches the property BorderThichness as spelled, and related-property keys must
        /// use the same text.
        /// </summary>
        public static string BORDERTHICKNESS = "BorderThichness";
        public static string LABELWIDTH = "LabelWidth";

        private Velroren.Production.Gis.Data.RelatedProperties _relatedProperties = new Gis.Data.RelatedProperties();
        public Velroren.Production.Gis.Data.RelatedProperties Properties
        {
            get { return _relatedProperties; }
            // A null value is ignored. A new collection is neither applied nor subscribed to here.
            set { if (value != null) _relatedProperties = value; }
        }

        /// <summary>
        /// Margin starts at 0 and the others at -1 until a matching key is applied.
        /// </summary>
        double _margin; 
        double _height = -1;
        double _width = -1;
        double _borderThichness = -1;
        double _labelWidth = -1;

        #endregion

    #region Constructors
        /// <summary>
        /// Without a collection this constructor subscribes to nothing, so the defaults above
        /// remain.
        /// </summary>
        public MapViewModel()
        {

        }
        public MapViewModel(IMapControl mapControl, Velroren.Production.Gis.Data.RelatedProperties relatedProperties)
        {
            _mapControl = mapControl;
            // A null argument keeps the empty default collection.
            if (relatedProperties != null)
                _relatedProperties = relatedProperties;
            // Subscribe before applying so later edits to the collection are also applied.
            Properties.CollectionChanged += MapLayerSymbolViewModel_CollectionChanged;
            ApplyRelatedProperties(Properties);
        }

        void MapLayerSymbolViewModel_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any change reapplies the whole collection, not just the changed items.
            ApplyRelatedProperties(sender);
        }

        void ApplyRelatedProperties(object sender)
        {
            var ls = sender as System.Collections.ObjectModel.ObservableCollection<KeyValuePair<string, object>>;
            // Unknown keys are skipped. For a repeated key the last entry wins.
            foreach (var item in ls)
            {
                var name = item.Key;
                if (name == MapViewModel.MARGIN)
                    Margin = Convert.ToDouble(item.Value);
                else if (name == MapViewModel.WIDTH)
                    Width = Convert.ToDouble(item.Value);
                else if (name == MapViewModel.HEIGHT)
                    Height = Convert.ToDouble(item.Value);
                else if (name == MapViewModel.BORDERTHICKNESS)
                    BorderThichness = Convert.ToDouble(item.Value);
                else if (name == MapViewModel.LABELWIDTH)
                    LabelWidth = Convert.ToDouble(item.Value);
            }
        }
        #endregion

        public double Margin
        {
            get { return _margin; }
            // The setters raise PropertyChanged even when the value is unchanged.
            private set { _margin = value; OnPropertyChanged(MARGIN); }
        }

        public double Height
        {
            get { return _height; }
            private set { _height = value; OnPropertyChanged(HEIGHT); }
        }

        public double Width
        {
            get { return _width; }
            private set { _width = value; OnPropertyChanged(WIDTH); }
        }

        public double BorderThichness
        {
            get { return _borderThichness; }
            private set { _borderThichness = value; OnPropertyChanged(BORDERTHICKNESS); }
        }

        public double LabelWidth
        {
            get { return _labelWidth; }
            private set { _labelWidth = value; OnPropertyChanged(LABELWIDTH); }
        }

    #region INotifyPropertyChanged Members

        /// <summary>
        /// The event that will be raised when a change is made to a property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A helper method that will raise a property changed event.
        /// </summary>
        /// <param name="propertyName"></param>
        public void OnPropertyChanged(string propertyName)
        {
            NotifyPropertyChanged(propertyName);
        }
        /// <summary>
        /// A helper method that will raise a property changed event.
        /// </summary>
        /// <param name="propertyName"></param>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    #endregion

    #region IDisposable Members
        /// <summary>
        /// Dispose of all resources held by this view-model.
        /// </summary>
        public virtual void Dispose()
        {
            //Notify the container of this viewmodel of the disposal request.
            //Container should be prepared to remove resources owned by this viewmodel.
            RaiseViewModelDisposed();
        }
        /// <summary>
        /// Raises ViewModelDisposed event to notify the UI 
        /// </summary>
        private void RaiseViewModelDisposed()
        {
            // The local copy keeps a handler removed between the check and the call from nulling
            // the delegate.
            var temp = OnViewModelDisposed;
            if (temp != null)
            {
                // Handlers receive null instead of EventArgs.Empty.
                temp(this, null);
            }
        }
    #endregion
    }
}
