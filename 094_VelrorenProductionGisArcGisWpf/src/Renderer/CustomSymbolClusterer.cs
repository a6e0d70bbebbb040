/*
 * Merges nearby graphics into single cluster graphics whose marker grows with the member count;
 * the GraphicsClusterer base class calls OnCreateGraphic once per cluster. The constructor builds
 * one cluster symbol for each integer size from Minsize to Maxsize, plus a symbol at Minsize
 * labelled "1" that it wraps in a renderer. It also subscribes to the map's ExtentChanged event so
 * that _extent follows the visible area. OnCreateGraphic returns an empty graphic for centres
 * outside that extent and passes single graphics through. For larger clusters it builds a sized
 * graphic at the centre, and when ClusterGraphics is true it links that graphic and its members in
 * both directions through attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Symbols;
using ESRI.ArcGIS.Client.Geometry;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.ArcGisWpf.Symbol;
namespace Velroren.Production.Gis.ArcGisWpf.Renderer
{
    using Layer = ESRI.ArcGIS.Client.Layer;
    using Map = ESRI.ArcGIS.Client.Map;

    public class CustomSymbolClusterer : GraphicsClusterer
    {        
        private ESRI.ArcGIS.Client.Symbols.Symbol _clusterSymbol;       
        ESRI.ArcGIS.Client.Symbols.Symbol _defaultSymbol;
        private ClusterRenderer _clusterRenderer;
        private Map _esriMap;        
        private Envelope _extent;
        private Layer _layer;
       
        /// <summary>
        /// Keyed by point size; GetClusterSymbol reads from this table alone, so the table must
        /// cover every size from Minsize through Maxsize.
        /// </summary>
        private Dictionary<int, ESRI.ArcGIS.Client.Symbols.Symbol> _clusterSymbols = new Dictionary<int, ESRI.ArcGIS.Client.Symbols.Symbol>();
        List<IField> _tipFields = new List<IField>();
      
        /// <summary>
        /// Attribute keys: CLUSTERGRAPHIC on each member holds its cluster graphic, and
        /// CLUSTERGRAPHICS on the cluster holds the member list.
        /// </summary>
        public static string CLUSTERGRAPHIC = "_CLUSTERGRAPHIC";
        public static string CLUSTERGRAPHICS = "_CLUSTERGRAPHICS";
        private int _minCount = Int32.MaxValue;
        private object _clusterOfOneRenderer;
        private bool _clusterGraphics = true;

        public object ClusterOfOneRenderer
        {
            get
            {
                return _clusterOfOneRenderer;
            }
            set
            {
                _clusterOfOneRenderer = value;
            }
        }

        public bool ClusterGraphics
        {
            get
            {
                return _clusterGraphics;
            }
            set
            {
                _clusterGraphics = value;
            }
        }

        public ClusterRenderer ClusterRenderer
        {
            get
            {
                return _clusterRenderer;
            }
        }

        public CustomSymbolClusterer(ClusterRenderer clusterRenderer, Map esriMap, Layer layer)
        {
            _esriMap = esriMap;
            _layer = layer;                        
            _extent = esriMap.Extent;            
            _minCount = clusterRenderer.MinCount;
            _esriMap.ExtentChanged += new EventHandler<ExtentEventArgs>(_esriMap_ExtentChanged);
            _clusterRenderer = clusterRenderer;            
            _defaultSymbol = SymbolFactory.Create(clusterRenderer.DefaultSymbol) as ESRI.ArcGIS.Client.Symbols.Symbol;
            _clusterSymbol = SymbolFactory.Create(clusterRenderer.ClusterSymbol) as ESRI.ArcGIS.Client.Symbols.Symbol;
            // If Minsize exceeds Maxsize the loop never runs, the table stays empty and
            // clusterOfOneSymbol stays null.
            for (int i = _clusterRenderer.Minsize; i <= _clusterRenderer.Maxsize; i++)
            {
                Velroren.Production.Gis.Symbol.ClusterSymbol was = clusterRenderer.ClusterSymbol.Clone() as Velroren.Production.Gis.Symbol.ClusterSymbol;
                was.Size = i;
                ESRI.ArcGIS.Client.Symbols.Symbol sym =  SymbolFactory.CreateClusterSymbol(was);
                if (i == _clusterRenderer.Minsize)
                {
                    Gis.Symbol.ClusterSymbol symCopy = clusterRenderer.ClusterSymbol.Clone() as Gis.Symbol.ClusterSymbol;
                    symCopy.Size = i;
                    // The cluster-of-one symbol uses the smallest size, with its text fixed to
                    // "1".
                    symCopy.TextValue = "1";
                    clusterOfOneSymbol = SymbolFactory.CreateClusterSymbol(symCopy);
                    
                }
                _clusterSymbols[i] = sym;
            }
            _clusterOfOneRenderer = RendererFactory.BasicSymbolRenderer(clusterOfOneSymbol);
        }

        public int MinCount
        {
            get
            {
                return _minCount;
            }
            set
            {
                _minCount = value;
            }
        }
        ESRI.ArcGIS.Client.Symbols.Symbol clusterOfOneSymbol;

        void _esriMap_ExtentChanged(object sender, ExtentEventArgs e)
        {
            _extent = _esriMap.Extent;
        }

        protected override Graphic OnCreateGraphic(GraphicCollection cluster, MapPoint center, int maxClusterCount)
        {
            Graphic graphic = new Graphic();
            
            // A centre outside the tracked extent gets a new empty Graphic, with no symbol or
            // geometry, instead of a cluster.
            if (_extent.Intersects(center.Extent))
            {            
                if (cluster.Count == 1)
                {
                    // A lone member is returned as it is, so it keeps its own symbol and
                    // attributes.
                    graphic = cluster[0];
                }
                else
                {
                    
                    ESRI.ArcGIS.Client.Symbols.Symbol symbol = GetClusterSymbol(cluster.Count, maxClusterCount);
                    
                    
                    graphic = new Graphic() { Symbol = symbol, Geometry = center };
                    graphic.Attributes.Add("ClusterCount", cluster.Count);
                        
                    if ( _clusterGraphics )
                    {     
                        List<Graphic> clusterGraphics = new List<Graphic>();
                       
                        foreach (Graphic graph in cluster)
                        {
                            clusterGraphics.Add(graph);
                            // Each member is tagged with the cluster graphic it was merged into.
                            MapUtilities.SetValue(graph, CLUSTERGRAPHIC, graphic);
                        }
                        if (clusterGraphics.Count > 0)
                        {
                            graphic.Attributes.Add(CLUSTERGRAPHICS, clusterGraphics);
                        }                        
                    }
                }
            }
            return graphic;
        }

        /// <summary>
        /// Example: Minsize 10, Maxsize 30, maxClusterCount 50 and count 25 give a ratio of 0.4 and
        /// a size of 10 + (int)(0.4 × 25) = 20. The count must not exceed maxClusterCount, or the
        /// size can pass Maxsize and the lookup throws KeyNotFoundException.
        /// </summary>
        private ESRI.ArcGIS.Client.Symbols.Symbol GetClusterSymbol( int count, int maxClusterCount)
        {
            
            double symbolRatio = (double)(_clusterRenderer.Maxsize - _clusterRenderer.Minsize) / (double)maxClusterCount;
            int pointSize = _clusterRenderer.Minsize + (int)(symbolRatio * count);
            return _clusterSymbols[pointSize];
        }
        
    }
}
