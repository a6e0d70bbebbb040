using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Threading;
namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// Store the properties of a layer:
    /// <lu>
    /// <li>layer : visible</li>
    /// <li>layer : mapTip</li>
    /// <li>layer : LabelDisplayed</li>
    /// </lu>
    /// </summary>
    class LayerProperties : INotifyPropertyChanged
    {
        /// <summary>
        /// MsgID for visible change
        /// </summary>
        public static string VISIBLE = "Visible";

        /// <summary>
        /// MsgID for mapTip change
        /// </summary>
        public static string MAPTIP = "MapTip";

        /// <summary>
        /// MsgID for label visibility change
        /// </summary>
        public static string LABELDISPLAYED = "LabelDisplayed";
       

        private Dictionary<string,bool> _restored = new Dictionary<string,bool>();

        private Dispatcher _dispatcher;

        /// <summary>
        /// Constructor of the object
        /// </summary>
        /// <param name="layer">the layer associated to this properties</param>
        public LayerProperties(Map.Map map, ESRI.ArcGIS.Client.Layer layer)
        {
            // Notifications are raised on the thread that builds this object, so create it on the
            // user-interface thread.
            _dispatcher = Dispatcher.CurrentDispatcher;
            
            // Fields start false, so only true values count as changes, and no one is subscribed
            // yet to receive them.
            Visible = map.GetLayerVisibility(layer);
            MapTip = map.GetLayerMapTipVisibility(layer);
            LabelDisplayed = map.GetLabelDisplayed(layer);
        }

        /// <summary>
        /// Permit to set Layer properties from a given object LayerProperties
        /// </summary>
        public static void SetLayerProperties(Map.Map map, LayerProperties layerProperties, ESRI.ArcGIS.Client.Layer layer)
        {
            map.SetLayerVisibility(layer, layerProperties.Visible);
            // Needs to be called twice
            // Else the label is not hidden
            map.SetLabelDisplayed(layer, !layerProperties.LabelDisplayed);
            // The first call sets the opposite value, so the second always applies a change the
            // map acts on.
            map.SetLabelDisplayed(layer, layerProperties.LabelDisplayed);
            map.SetLayerMapTipVisibility(layer, layerProperties.MapTip);

            // Iconify runs last, after visibility, labels and map tips are set.
            if (layer is WrapperSetGraphicLayer)
            {
                WrapperSetGraphicLayer wrapperGraphicLyr = (WrapperSetGraphicLayer)layer;
                wrapperGraphicLyr.ProcessIconify();
            }
        }

        /// <summary>
        /// Visibility of the layer
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                // The event is raised only on a real change, and after the field is stored, so
                // handlers read the new value.
                bool hasChanged = _visible != value;
                _visible = value;
                if (hasChanged)
                    OnPropertyChanged(VISIBLE);

            }
        }

        /// <summary>
        /// Enables Maptip for the layer
        /// </summary>
        public bool MapTip
        {
            get { return _mapTip; }
            set
            {
                bool hasChanged = _mapTip != value;
                _mapTip = value;
                if (hasChanged)
                    OnPropertyChanged(MAPTIP);
            }
        }

        /// <summary>
        /// Determines whether layer labels is labelled .
        /// </summary>
        public bool LabelDisplayed
        {
            get { return _labelDisplayed; }
            set
            {
                bool hasChanged = _labelDisplayed != value;
                _labelDisplayed = value;
                if (hasChanged)
                    OnPropertyChanged(LABELDISPLAYED);
            }
        }


        private bool _visible;

        private bool _mapTip;

        private bool _labelDisplayed;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify that a property was hanged.
        /// </summary>
        /// <param name="property">modified property</param>
        protected void OnPropertyChanged(string property)
        {
            // Copying the handler keeps it from becoming null between the check and the call if
            // the last subscriber detaches on another thread.
            PropertyChangedEventHandler inpc = PropertyChanged;

            if (inpc != null)
            {
                if (_dispatcher !=null && !_dispatcher.CheckAccess()) // We need to execute on thread owner of dispatcher
                {
                    // BeginInvoke is asynchronous: handlers run after the setter returns and may
                    // read a newer value than the one that raised the event.
                    _dispatcher.BeginInvoke((Action)(() => inpc(this, new PropertyChangedEventArgs(property))));
                }
                else // we we are on the right thread
                {
                    inpc(this, new PropertyChangedEventArgs(property));
                }   
            }
        }

    }
}
