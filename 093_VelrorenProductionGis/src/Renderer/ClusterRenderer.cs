/*
 * Keeps the settings a cluster layer is drawn with: the minimum count, the label flag, the size
 * bounds and the symbols. Each change is reported through PropertyChanged using the name constants
 * declared below. The constructor prepares a ClusterSymbol carrying a bold black text symbol of
 * size 10, and the Symbol setter later places the point symbol into that same object. Setting
 * Symbol re-assigns the ClusterSymbol, so listeners hear a ClusterSymbol change rather than a
 * Symbol change. The ClusterSymbol setter moves the OnSymbolChanged handler onto the current
 * symbol so that edits inside it are forwarded as well.
 */
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Symbol;
using System;
using System.Drawing;
using System.ComponentModel;

namespace Velroren.Production.Gis.Renderer
{
    public class ClusterRenderer : IClusterRenderer, INotifyPropertyChanged 
    {
        /// <summary>
        /// Starting values for Minsize and Maxsize on a new renderer.
        /// </summary>
        private static int MINSIZE = 5;
        private static int MAXSIZE = 30;


        /// <summary>
        /// Names sent in PropertyChanged events; listeners compare the event's property name
        /// against these values.
        /// </summary>
        public static String MINCOUNT = "MinCount";
        public static String LABEL = "Label";
        public static String MINIMUMSIZE = "Minsize";
        public static String MAXIMUMSIZE = "Maxsize";
        public static String SYMBOL = "Symbol";
        public static String CLUSTERSYMBOL = "ClusterSymbol";
        public static String DEFAULTSYMBOL = "DefaultSymbol";
        public static String ISCLUSTER = "IsCluster";

        public ClusterRenderer()
        {
            // Assigned to the field directly rather than through the ClusterSymbol property, so no
            // OnSymbolChanged handler is attached until Symbol or ClusterSymbol is set for the
            // first time.
            _clusterSymbol = new ClusterSymbol();
            TextSymbol textSymbol = new TextSymbol();
            textSymbol.Color = Color.Black;
            textSymbol.FontStyle = LabelFontStyle.BOLD;
            textSymbol.Size = 10;
            _clusterSymbol.TextSymbol = textSymbol;
        }

        #region IClusterRenderer Members

        private ISymbol _defaultSymbol;

        private bool _label;

        private int _minCount;

        public int MinCount
        {
            get
            {
                return _minCount;
            }
            set
            {
                // The equality check means assigning the current value raises no event; the other
                // simple setters below follow the same rule.
                if (_minCount != value)
                {
                    _minCount = value;
                    NotifyPropertyChanged(MINCOUNT);
                }
            }
        }

        public bool Label
        {
            get
            {
                return _label;
            }
            set
            {
                if (_label != value)
                {
                    _label = value;
                    NotifyPropertyChanged(LABEL);
                }
            }
        }
        private int _minsize = MINSIZE;

        public int Minsize
        {
            get
            {
                return _minsize;
            }
            set
            {
                if (_minsize != value)
                {
                    _minsize = value;
                    NotifyPropertyChanged(MINIMUMSIZE);
                }
            }
        }
        private int _maxsize = MAXSIZE;

        public int Maxsize
        {
            get
            {
                return _maxsize;
            }
            set
            {
                if (_maxsize != value)
                {
                    _maxsize = value;
                    NotifyPropertyChanged(MAXIMUMSIZE);
                }
            }
        }

        private ISymbol _symbol;

        public ISymbol Symbol
        {
            get
            {
                return _symbol;
            }
            set
            {
                // There is no equality check here, so every assignment, even of the same symbol,
                // ends in a ClusterSymbol change notification.
                _symbol = value;
                _clusterSymbol.Symbol = _symbol;
                // Going through the property rather than the field re-attaches the change handler
                // and raises the notification.
                ClusterSymbol = _clusterSymbol;
            }
        }

        private ClusterSymbol _clusterSymbol;
        public ClusterSymbol ClusterSymbol
        {
            get
            {
                return _clusterSymbol;
            }
            set
            {
                // Detaching from the outgoing instance stops it from raising changes on this
                // renderer once it has been replaced.
                if (_clusterSymbol != null)
                {
                    _clusterSymbol.OnSymbolChanged -= _clusterSymbol_OnSymbolChanged;
                }
                _clusterSymbol = value;
                NotifyPropertyChanged(CLUSTERSYMBOL);
                // Removing before adding keeps the handler attached at most once to the new
                // instance, whatever subscriptions it already had.
                _clusterSymbol.OnSymbolChanged -= _clusterSymbol_OnSymbolChanged;
                _clusterSymbol.OnSymbolChanged += _clusterSymbol_OnSymbolChanged;
            }
        }

        /// <summary>
        /// Forwards any property change inside the cluster symbol as a ClusterSymbol change, so
        /// listeners only need to watch this renderer.
        /// </summary>
        void _clusterSymbol_OnSymbolChanged(object sender, ValueEventArgs<SymbolPropertyType> e)
        {
            NotifyPropertyChanged(CLUSTERSYMBOL);
        }

        public ISymbol DefaultSymbol
        {
            get
            {
                return _defaultSymbol;
            }
            set
            {
                if (_defaultSymbol != value)
                {
                    _defaultSymbol = value;
                    NotifyPropertyChanged(DEFAULTSYMBOL);
                }
            }
        }

        private bool _isCluster;

        public bool IsCluster
        {
            get
            {
                return _isCluster;
            }
            set
            {
                if (_isCluster != value)
                {
                    _isCluster = value;
                    NotifyPropertyChanged(ISCLUSTER);
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String info)
        {
            // With no subscribers the notification is simply skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
