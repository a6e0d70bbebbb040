/*
 * Backs a WPF layer-properties panel. It reads the map's selected layer, or the selected legend
 * entry of that layer, into bindable properties, and it pushes user edits back to the map control.
 * The constructor fills the choice lists, runs Setup to load the current layer with notifications
 * muted, and then subscribes to map, legend, symbol and its own property-change events. Each later
 * property notification lands in SetCommonProperty, which dispatches on the property name and
 * calls the matching map-control setter, creating a label renderer first when one is missing.
 * Map-side events (layer selected or changed, legend edited, symbol changed) call Setup or
 * SetupCurrentLayer again to refresh the panel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;

using Velroren.Production.Gis;
using Velroren.Production.Gis.ArcGisWpf.Renderer;
using Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Toc;
using Velroren.Production.Gis.Utilities;
using Velroren.Production.Gis.ArcGisWpf.Extensions;

using Tuple = Velroren.Production.Gis.Data.Tuple;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// Always follows MapControl.SelectedLayer. _layer, _layerName and _legendLabel hold what the
    /// panel currently shows. Two flags, _setup and _ignorePropertyChanged, decide whether a
    /// property notification is a user edit to apply to the map or a value being loaded from it.
    /// </summary>
    public class MapLayerViewModel : MapViewModel
    {
        #region static fields


        /// <summary>
        /// Property-name constants. Each string equals the name of the property it notifies for.
        /// SetCommonProperty and the manageable-property tables compare incoming names with these
        /// using ordinary string equality, so renaming a property without its constant breaks the
        /// dispatch to the map.
        /// </summary>
        public static string HEADERLAYERLABEL = "HeaderLayerLabel";


        public static string HEADERLABEL = "HeaderLabel";

        public static string SYMBOLLABEL = "SymbolLabel";

        /// <summary>
        /// Used only as the monitor object in SetupCurrentLayer. Because the field is static, every
        /// instance of this view model locks the same object, so setups of different panels run one
        /// at a time.
        /// </summary>
        private static string _setupInProgress = "InProgress";

        public static string NAME = "Name";

        public static string NAMELABEL = "NameLabel";
        public static string NAMEREADONLY = "NameReadOnly";

        public static string CATEGORYLABEL = "CategoryLabel";

        public static string VISIBILITYLABEL = "VisibilityLabel";

        public static string MAPTIPVISIBILITYLABEL = "MapTipVisibilityLabel";

        public static string CATEGORY = "Category";

        public static string LAYERVISIBLE = "LayerVisible";

        public static string ISVALIDLABEL = "IsValidLabel";

        public static string ISVALID = "IsValid";

        public static string LAYERMAPTIPVISIBLE = "LayerMapTipVisible";

        public static string ISLABELABLE = "IsLabelable";

        public static string ISMAPTIPABLE = "IsMapTipable";

        public static string ISCLUSTER = "IsCluster";

        public static string ISDEFAULT = "IsDefault";

        public static string ISVISIBILITYVISIBLE = "IsVisibilityVisible";

        public static string OKCANCELBUTTONBAR = "OkCancelButtonBar";

        public static string LABELVISIBLE = "LabelVisible";

        public static string LABELVISIBLELABEL = "LabelVisibleLabel";

        public static string LABELHALOVISIBLE = "LabelHaloVisible";
        public static string LABELHALOVISIBLELABEL = "LabelHaloVisibleLabel";

        public static string LABELLISTLABEL = "LabelListLabel";
        public static string LABELLIST = "LabelList";

        public static string SELECTEDLABEL = "SelectedLabel";

        public static string LABELSIZELABEL = "LabelSizeLabel";

        public static string LABELFONTNAMELABEL = "LabelFontNameLabel";
        public static string LABELFONTNAMELIST = "LabelFontNameList";
        public static string SELECTEDLABELFONTNAME = "SelectedLabelFontName";

        public static string LABELFONTSTYLELABEL = "LabelFontStyleLabel";
        public static string LABELFONTSTYLELIST = "LabelFontStyleList";
        public static string SELECTEDLABELFONTSTYLE = "SelectedLabelFontStyle";

        public static string CLUSTERTEXTSIZELABEL = "ClusterTextSizeLabel";

        public static string LABELSIZELIST = "LabelSizeList";

        public static string SELECTEDLABELSIZE = "SelectedLabelSize";

        public static string SELECTEDCLUSTERTEXTSIZE = "SelectedClusterTextSize";

        public static string LABELCOLORLABEL = "LabelColorLabel";

        public static string SELECTEDLABELCOLOR = "SelectedLabelColor";

        public static string SYMBOLCOLORLABEL = "SymbolColorLabel";

        public static string SYMBOLOUTLINECOLORLABEL = "SymbolOutlineColorLabel";

        public static string CLUSTERTEXTCOLORLABEL = "ClusterTextColorLabel";

        public static string SELECTEDSYMBOLCOLOR = "SelectedSymbolColor";

        public static string SELECTEDSYMBOLOUTLINECOLOR = "SelectedSymbolOutlineColor";

        public static string SELECTEDCLUSTERTEXTCOLOR = "SelectedClusterTextColor";

        public static string LABELPOSITIONLABEL = "LabelPositionLabel";

        public static string LABELPOSITIONLIST = "LabelPositionList";
        public static string SELECTEDLABELPOSITION = "SelectedLabelPosition";

        public static string LABELOFFSETLABEL = "LabelOffsetLabel";

        public static string LABELOFFSETLIST = "LabelOffsetList";

        public static string SELECTEDLABELOFFSET = "SelectedLabelOffset";

        public static string LABELENABLED = "LabelEnabled";

        public static string TRANSPARENCY = "Transparency";

        public static string TRANSPARENCYLABEL = "TransparencyLabel";

        public static string INTERVALLABEL = "IntervalLabel";

        /// <summary>
        /// The value is "UnitList", which matches the UnitList property rather than the constant's
        /// own name.
        /// </summary>
        public static string UNITS = "UnitList";

        public static string ISNETWORK = "IsNetwork";

        public static string HASSYMBOL = "HasSymbol";

        public static string HASSYMBOLCOLOR = "HasSymbolColor";

        public static string HASSYMBOLOUTLINECOLOR = "HasSymbolOutlineColor";

        public static string INTERVAL = "Interval";

        public static string SELECTEDUNIT = "SelectedUnit";

        public static string INTERVALUNIT = "IntervalUnit";

        public static string ISLAYER = "IsLayer";

        public static string SHOWSYMBOL = "ShowSymbol";

        /// <summary>
        /// Kind of set asked about through SetTypeCallBack; GetIsNetwork passes Network together
        /// with the map's selected set.
        /// </summary>
        public enum SetType
        {
            Network
        }

        /// <summary>
        /// Registered per layer and property through SetPropertyManaged. RunGetCallBack invokes it
        /// with the layer name, and for LAYERMAPTIPVISIBLE SetUserPropertyValue unboxes the
        /// returned object as bool.
        /// </summary>
        public delegate object GetPropertyCallBack(string layerName);           
        #endregion  

        #region type resources

        private string _headerLayerLabel = null;
        /// <summary>
        /// Lazily loaded from the toolkit resources on first read, with two spaces appended as
        /// padding. Assigning a different value replaces it and notifies HEADERLAYERLABEL.
        /// </summary>
        public string HeaderLayerLabel
        {
            get
            {
                if (_headerLayerLabel == null)
                {
                    _headerLayerLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.HeaderLayerLabel+"  ";
                }
                return _headerLayerLabel;
            }
            set
            {
                if (value != _headerLayerLabel)
                {
                    _headerLayerLabel = value;
                    OnPropertyChanged(HEADERLAYERLABEL);
                }
            }
        }


        private string _headerLabel = null;
        /// <summary>
        /// Same lazy resource pattern as HeaderLayerLabel, with the same two-space padding.
        /// </summary>
        public string HeaderLabel
        {
            get
            {
                if (_headerLabel == null)
                {
                    _headerLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.HeaderLabel+"  ";
                }
                return _headerLabel;
            }
            set
            {
                if (value != _headerLabel)
                {
                    _headerLabel = value;
                    OnPropertyChanged(HEADERLABEL);
                }
            }
        }

        private string _symbolLabel = null;
        /// <summary>
        /// Same lazy resource pattern with two-space padding, notifying SYMBOLLABEL on change.
        /// </summary>
        public string SymbolLabel
        {
            get
            {
                if (_symbolLabel == null)
                {
                    _symbolLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.SymbolLabel+"  ";
                }
                return _symbolLabel;
            }
            set
            {
                if (value != _symbolLabel)
                {
                    _symbolLabel = value;
                    OnPropertyChanged(SYMBOLLABEL);
                }
            }
        }

        

        #endregion

        #region Constructors
        /// <summary>
        /// Order matters. The size, offset, font, position and unit lists and the
        /// manageable-property table must be filled before Setup, because Setup indexes into
        /// LabelSizeList, LabelOffsetList and LabelFontNameList, looks up unit names and asks
        /// IsManaged. Subscribing last means the values Setup loads are not routed to
        /// SetCommonProperty.
        /// </summary>
        public MapLayerViewModel(IMapControl mapControl,RelatedProperties relatedProperties):base(mapControl,relatedProperties)
        {            
            CreateUnitsMapping();
            CreateLabelSizeList();
            CreateLabelPositionList();
            CreateLabelOffsetList();
            CreateManageablelist();
            CreateLabelFontNameList();
            CreateLabelFontStyleList();
            Setup();
            SubscribeToChanges();
        }


        /// <summary>
        /// Fills the style choices once with the localized texts of None, Bold and Italic, in that
        /// order. SetupCurrentLayer falls back to index 0, and SetCommonProperty maps a chosen text
        /// back to LabelFontStyle through its resource key.
        /// </summary>
        void CreateLabelFontStyleList()
        {
            if (_labelFontStyleList.Count == 0)
            {
                _labelFontStyleList.Add(ResourceEnumConverter.GetLocalizedEnumValueText(LabelFontStyle.None));
                _labelFontStyleList.Add(ResourceEnumConverter.GetLocalizedEnumValueText(LabelFontStyle.Bold));
                _labelFontStyleList.Add(ResourceEnumConverter.GetLocalizedEnumValueText(LabelFontStyle.Italic));
            }
        }

        /// <summary>
        /// Offers every installed font family that System.Drawing reports, by name.
        /// SetupCurrentLayer looks up the layer's font in this list with HasFont. The Count check
        /// keeps a second call from adding duplicates.
        /// </summary>
        void CreateLabelFontNameList()
        {
            if (_labelFontNameList.Count == 0)
            {
                foreach(FontFamily f in FontFamily.Families)
                {
                    _labelFontNameList.Add(f.Name);
                }
            }
        }

        /// <summary>
        /// Registers LAYERMAPTIPVISIBLE as the one property name that SetPropertyManaged accepts.
        /// Only names present as keys here can be handed to an outside callback.
        /// </summary>
        void CreateManageablelist()
        {           
            _manageableProperties[LAYERMAPTIPVISIBLE] = true;                       
        }

        /// <summary>
        /// Builds the offset choices "0" through "50": 51 entries, with _maxxOffsetList inclusive.
        /// Index i therefore holds the text of i, which SetupCurrentLayer relies on when it reads
        /// LabelOffsetList[offset].
        /// </summary>
        void CreateLabelOffsetList()
        {
            List<string> list = new List<string>();
            for (int i = 0; i <= _maxxOffsetList;i++ )
            {
                list.Add(Convert.ToString(i));
            }
            LabelOffsetList = list;
        }

        /// <summary>
        /// Point layers get eight localized placements, none of them Center. Line layers get only
        /// AboveAlong, and polygon layers get only the localized Center text. All three lists are
        /// filled together behind the point-list Count check, so a second call adds nothing.
        /// </summary>
        void CreateLabelPositionList()
        {
            if (_pointLabelPositionList.Count == 0)
            {
                _pointLabelPositionList.Add(ResourceEnumConverter.GetLocalizedEnumValueText(PointPlacement.TopLeft));
                _pointLabelPositionList.Add(ResourceEnumConverter.GetLocalizedEnumValueText(PointPlacement.TopCenter));
                _pointLabelPositionList.Add(ResourceEnumConverter.GetLocalizedEnumValueText(PointPlacement.TopRight));
                _pointLabelPositionList.Add(ResourceEnumConverter.GetLocalizedEnumValueText(PointPlacement.CenterLeft));
                _pointLabelPositionList.Add(ResourceEnumConverter.GetLocalizedEnumValueText(PointPlacement.CenterRight));
                _pointLabelPositionList.Add(ResourceEnumConverter.GetLocalizedEnumValueText(PointPlacement.BottomLeft));
                _pointLabelPositionList.Add(ResourceEnumConverter.GetLocalizedEnumValueText(PointPlacement.BottomCenter));
                _pointLabelPositionList.Add(ResourceEnumConverter.GetLocalizedEnumValueText(PointPlacement.BottomRight));
                // Stored as the plain enum name, unlike the localized point entries, which is why
                // SetProperties validates line placements with Enum.Parse.
                _lineLabelPositionList.Add(LinePlacement.AboveAlong.ToString());
                _polygonLabelPositionList.Add(ResourceEnumConverter.GetLocalizedEnumValueText(PointPlacement.Center));
            }            
        }

        /// <summary>
        /// Builds sizes "1" through "50", so size n sits at index n-1. For example, a map label
        /// size of 12 is shown as LabelSizeList[11], which is "12".
        /// </summary>
        void CreateLabelSizeList()
        {
            List<string> list = new List<string>();
            for (int i = 1; i <= _maxLabelSize; i++)
            {
                list.Add(Convert.ToString(i));
            }
            LabelSizeList = list;
        }


        #endregion

        #region Handlers for changes

        /// <summary>
        /// Routes each property notification of this view model to the map, unless setup has not
        /// yet finished (_setup) or values are being loaded from the map (_ignorePropertyChanged).
        /// Both flags start true, so nothing is applied until a SetupCurrentLayer run has loaded a
        /// layer.
        /// </summary>
        void MapLayerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_setup && !_ignorePropertyChanged)
            {
                SetCommonProperty(e.PropertyName);
            }
        }

        /// <summary>
        /// Upper bounds for the offset and size lists. The offset list starts at 0 and the size
        /// list at 1, which fixes the index arithmetic used in SetupCurrentLayer.
        /// </summary>
        private int _maxxOffsetList = 50;
        /// <summary>
        /// Placement choices per geometry kind. SetupCurrentLayer assigns one of them as
        /// LabelPositionList according to the layer's shape type.
        /// </summary>
        List<string> _pointLabelPositionList = new List<string>();
        List<string> _lineLabelPositionList = new List<string>();
        List<string> _polygonLabelPositionList = new List<string>();
        private int _maxLabelSize = 50;
        /// <summary>
        /// True while SetupCurrentLayer copies map values into the properties, so those assignments
        /// are not echoed back to the map. It starts true, so edits stay muted until a layer has
        /// been loaded.
        /// </summary>
        private bool _ignorePropertyChanged = true;


        #endregion 

        #region Common properties



        /// <summary>
        /// Applies one edited property to the current layer. has is read once at entry. Every
        /// label-related branch that finds no label renderer first runs the LABELVISIBLE branch,
        /// which can create a default renderer through SetLabelDisplayed, and only then applies its
        /// own setting. Property names not listed here fall through with no effect.
        /// </summary>
        private void SetCommonProperty(string propertyName)
        {            
            bool has = HasLabelRenderer(_layer);

            if (propertyName == LAYERVISIBLE)
            {
                // Visibility is applied to MapControl.SelectedLayer rather than _layer. The two
                // normally agree because Setup loads _layer from the selected layer.
                MapControl.SetLayerVisibility(MapControl.SelectedLayer, LayerVisible);
            }            
            else if(propertyName == LAYERMAPTIPVISIBLE)
            {
                // When an outside callback has registered this layer's map-tip visibility with its
                // managed flag false, the user's toggle is not sent to the map. Unregistered
                // layers count as managed, because IsManaged defaults to true.
                if(IsManaged(_layerName,LAYERMAPTIPVISIBLE))
                {
                    MapControl.SetLayerMapTipVisibility(_layer, LayerMapTipVisible);
                }
            }
            else if (propertyName == TRANSPARENCY)
            {
                MapControl.SetTransparency(_layer, Transparency);
            }
            else if (propertyName == LABELVISIBLE)
            {
                // Guards against re-entry. SetLabelDisplayed may replay SELECTEDLABEL and the
                // other label names, and their branches call back into LABELVISIBLE when has was
                // false. With this flag set, those nested calls skip the block instead of
                // recursing.
                if (!_ignoreGroupPropertyChanged)
                {
                    _ignoreGroupPropertyChanged = true;

                    string nativeLabel = null;

                    // The field already labelled on the map is captured before SetLabelDisplayed
                    // can install a new renderer, so an existing map choice wins over the panel's
                    // own selection.
                    if (has)
                    {
                        List<string> labeledFields = MapControl.GetLabeledFieldNames(_layer);
                        if (labeledFields.Count > 0)
                        {
                            nativeLabel = labeledFields[0];
                        }
                    }

                    SetLabelDisplayed();

                    // Re-read because SetLabelDisplayed may just have installed a renderer; the
                    // SetProperties decision below depends on the fresh value.
                    has = HasLabelRenderer(_layer);

                    // Refreshes the field choices before choosing one, because SelectedLabel only
                    // accepts values contained in LabelList.
                    LabelList = MapControl.GetStandardFieldNames(_layer);

                    // Chooses the label field when labels are on. The map's own field comes first;
                    // otherwise the first field is used when nothing is selected; otherwise the
                    // current selection is written to the map. For example, with no native field
                    // and SelectedLabel "NAME" in the list, the map receives ["NAME"].
                    if (LabelVisible)
                    {
                        if (nativeLabel != null)
                        {
                            SelectedLabel = nativeLabel;
                        }
                        else if (SelectedLabel == null)
                        {
                            if (LabelList.Count > 0)
                            {
                                SelectedLabel = LabelList[0];
                            }
                        }
                        else
                        {
                            List<string> fieldNames = new List<string>();

                            if (nativeLabel != null)
                            {
                                SelectedLabel = nativeLabel;
                            }
                            else
                            {
                                fieldNames.Add(SelectedLabel);
                                MapControl.SetLabeledFieldNames(_layer, fieldNames);                               
                            }
                            // When the layer still reports no label renderer, the panel's colour,
                            // size, placement, offset, symbol colour and halo values are pushed to
                            // the map through SetProperties.
                            if (!has)
                            {
                                SetProperties();
                            }
                        }
                    }
                    // Cleared at the end so that the next LABELVISIBLE notification is handled
                    // again.
                    _ignoreGroupPropertyChanged = false;
                }
                
            }
            else if (propertyName == LABELHALOVISIBLE)
            {
                // Same pattern as the other label branches: make sure a label renderer exists,
                // then apply the halo flag.
                if (!has)
                {
                    SetCommonProperty(MapLayerViewModel.LABELVISIBLE);
                }
                MapControl.SetLabelHalo(_layer,LabelHaloVisible);
            }            
            else if (propertyName == SELECTEDLABEL)
            {
                if (!has)
                {
                    SetCommonProperty(MapLayerViewModel.LABELVISIBLE);
                }
                List<string> fieldNames = new List<string>();
                fieldNames.Add(SelectedLabel);
                MapControl.SetLabeledFieldNames(_layer, fieldNames);
            }
            else if (propertyName == SELECTEDLABELCOLOR)
            {
                if (!has)
                {
                    SetCommonProperty(MapLayerViewModel.LABELVISIBLE);
                }
                MapControl.SetLabelColor(_layer, GetColor(SelectedLabelColor));
            }
            else if (propertyName == SELECTEDLABELSIZE)
            {     
                if (!has)
                {
                    SetCommonProperty(MapLayerViewModel.LABELVISIBLE);
                }           
                // SelectedLabelSize holds list text, so "12" becomes 12 before it reaches the map.
                // A null selection converts to 0 under Convert.ToInt32.
                MapControl.SetLabelSize(_layer, Convert.ToInt32(SelectedLabelSize));
            }     
            else if (propertyName == SELECTEDLABELFONTNAME)
            {
                if (!has)
                {
                    SetCommonProperty(MapLayerViewModel.LABELVISIBLE);
                }
                MapControl.SetLabelFontName(_layer, SelectedLabelFontName);
            }
            else if (propertyName == SELECTEDLABELFONTSTYLE)
            {
                if (!has)
                {
                    SetCommonProperty(MapLayerViewModel.LABELVISIBLE);
                }
                // The combo shows localized text. That text is turned into its resource key, the
                // key into the resource value, and the value is parsed as a LabelFontStyle member
                // name. Enum.Parse throws if the value is not a member name.
                string key = ResourceEnumConverter.GetResourceKey(SelectedLabelFontStyle);
                string val = ResourceEnumConverter.GetResoucefromResouceKey(key);
                LabelFontStyle fontstyle = (LabelFontStyle)Enum.Parse(typeof(LabelFontStyle), val);
                MapControl.SetLabelFontStyle(_layer,fontstyle);
            }   
            else if (propertyName == SELECTEDLABELPOSITION)
            {
                if (!has)
                {
                    SetCommonProperty(MapLayerViewModel.LABELVISIBLE);
                }
                String position = SelectedLabelPosition;               
                // A null position, as before any list entry has been chosen, leaves the map's
                // placement unchanged.
                if (position != null)
                {
                    MapControl.SetLabelPlacement(_layer, position);
                }
            }
            else if (propertyName == SELECTEDLABELOFFSET)
            {
                if (!has)
                {
                    SetCommonProperty(MapLayerViewModel.LABELVISIBLE);
                }
                double offset = Convert.ToDouble(SelectedLabelOffset);
                MapControl.SetLabelOffset(_layer,offset);
            }
            else if (propertyName == SELECTEDSYMBOLCOLOR)
            {
                // Writes the symbol colour only when it differs from the colour the map reports,
                // comparing System.Drawing colours converted with GetColor. SetProperty then
                // decides whether the colour goes to the layer symbol or to a cluster symbol.
                Color color = GetColor(SelectedSymbolColor);
                Color mcolor = MapControl.GetSymbolColor(_layer);
                if (color != mcolor)
                {
                    SetProperty(SELECTEDSYMBOLCOLOR);
                }
            }
            else if (propertyName == SELECTEDSYMBOLOUTLINECOLOR)
            {
                Color color = GetColor(SelectedSymbolOutlineColor);
                Color mcolor = MapControl.GetSymbolOutlineColor(_layer);
                if (color != mcolor)
                {
                    SetProperty(SELECTEDSYMBOLOUTLINECOLOR);
                }
            }
            else if (propertyName == INTERVALUNIT)
            {
                // Interval edits reach the data only when the map's selected set is a WrapperSet
                // and ApplyInterval is true. Otherwise the new IntervalUnit stays in the view
                // model.
                WrapperSet wset = MapControl.SelectedSet as WrapperSet;
                if (wset != null)
                {
                    if (ApplyInterval)
                    {
                        wset.SplitUpUnitValue = IntervalUnit;
                    }
                }
            }
            else if (propertyName == SELECTEDCLUSTERTEXTCOLOR)
            {
                // Cluster text settings are written straight onto the cluster renderer's symbol.
                // For any other renderer type the edit has no effect.
                object set = MapControl.GetSet(_layerName);
                ClusterRenderer cl = set.SymbolRenderer() as ClusterRenderer;
                if (cl != null)
                {
                    ClusterSymbol symbol = cl.ClusterSymbol;
                    symbol.TextSymbol.Color = GetColor(SelectedClusterTextColor);
                }
            }
            else if (propertyName == SELECTEDCLUSTERTEXTSIZE)
            {
                object set = MapControl.GetSet(_layerName);
                ClusterRenderer cl = set.SymbolRenderer() as ClusterRenderer;
                if (cl != null)
                {
                    ClusterSymbol symbol = cl.ClusterSymbol;
                    symbol.TextSymbol.Size = Convert.ToInt32(SelectedClusterTextSize);
                }
            }
        }

        /// <summary>
        /// Switches map labels on or off for the current layer. If the layer has no label renderer
        /// yet, a default one for its geometry is created and installed. Every label setting is
        /// then replayed through SetCommonProperty, so the new renderer picks up the panel's field,
        /// colour, font, style, offset, placement, size and halo.
        /// </summary>
        void SetLabelDisplayed()
        {
            object renderer = Velroren.Production.Gis.ArcGisWpf.Renderer.RendererHelper.LabelRenderer(_layer);
            if (renderer == null)
            {
                // An empty Field is passed here; the labelled field is filled in afterwards by the
                // SELECTEDLABEL replay.
                IField field = new Field();
                object rend = CreateDefaultLabelRenderer(_layer, field);
                if (rend != null)
                {
                    Velroren.Production.Gis.ArcGisWpf.Renderer.RendererHelper.SetLabelRenderer(_layer, rend);
                    SetCommonProperty(MapLayerViewModel.SELECTEDLABEL);
                    SetCommonProperty(MapLayerViewModel.SELECTEDLABELCOLOR);
                    SetCommonProperty(MapLayerViewModel.SELECTEDLABELFONTNAME);
                    SetCommonProperty(MapLayerViewModel.SELECTEDLABELFONTSTYLE);
                    SetCommonProperty(MapLayerViewModel.SELECTEDLABELOFFSET);
                    SetCommonProperty(MapLayerViewModel.SELECTEDLABELPOSITION);
                    SetCommonProperty(MapLayerViewModel.SELECTEDLABELSIZE);
                    SetCommonProperty(MapLayerViewModel.LABELHALOVISIBLE);
                }
            }
            MapControl.SetLabelDisplayed(_layer,LabelVisible);
        }

        /// <summary>
        /// Points and polygons both get the point label renderer, and lines get a line label
        /// renderer. Any other shape type returns null, and SetLabelDisplayed then installs
        /// nothing.
        /// </summary>
        object CreateDefaultLabelRenderer(object layer, IField field)
        {
            ShapeType st = MapControl.GetLayerShapeType(layer);
            object renderer = null;

            if (st.IsPoint() || st.IsPolygon())
            {
                PointLabelRenderer r = GeneralMapUtilities.CreateDefaultPointLabelRenderer(field);
                renderer = r;
            }
            else if (st.IsLine())
            {
                LineLabelRenderer r = GeneralMapUtilities.CreateDefaultLineLabelRenderer(field);
                renderer = r;
            }
            return renderer;            
        }      

        /// <summary>
        /// Reads a symbol colour for display. For a whole layer or a default legend entry it asks
        /// the map. For other legend entries only SELECTEDSYMBOLCOLOR is answered, from the cluster
        /// symbol, with Black when the renderer is not a cluster renderer. Unlisted names return
        /// null, which SetupCurrentLayer treats as keeping the colour it already had.
        /// </summary>
        object GetProperty(string propertyName)
        {
            object result = null;
            if (IsLayer || IsDefault)
            {
                if (propertyName == SELECTEDSYMBOLCOLOR)
                {
                    result = MapControl.GetSymbolColor(_layer);
                }
                else if (propertyName == SELECTEDSYMBOLOUTLINECOLOR)
                {
                    result = MapControl.GetSymbolOutlineColor(_layer);
                }
            }
            else
            {
                if (propertyName == SELECTEDSYMBOLCOLOR)
                {                    
                    result = Color.Black;
                    object set = MapControl.GetSet(_layerName);
                    ClusterRenderer cl = set.SymbolRenderer() as ClusterRenderer;
                    if (cl != null)
                    {
                        ClusterSymbol symbol = cl.ClusterSymbol;
                        result = symbol.Color;      
                    }
                }
            }
           
            return result;
        }

        /// <summary>
        /// Writes a symbol colour to the right target. IsLayer is recomputed from the current
        /// legend selection first, so a legend entry selected after setup sends the write to the
        /// cluster symbol. The outline colour is only written for layers and default entries.
        /// </summary>
        void SetProperty(string propertyName)
        {          
           bool has = HasLabelRenderer(_layer);
           // _legendLabel is refreshed as a side effect of this check.
           bool ok = IsLegendItem(_layer,out _legendLabel);

            IsLayer = !ok;                   

            if (IsLayer || IsDefault)
            {
                if (propertyName == SELECTEDSYMBOLCOLOR)
                {
                    MapControl.SetSymbolColor(_layer, GetColor(SelectedSymbolColor));
                }
                else if (propertyName == SELECTEDSYMBOLOUTLINECOLOR)
                {
                    MapControl.SetSymbolOutlineColor(_layer, GetColor(SelectedSymbolOutlineColor));
                }                
            }
            else
            {
                if (propertyName == SELECTEDSYMBOLCOLOR)
                {
                    object set = MapControl.GetSet(_layerName);
                    ClusterRenderer cl = set.SymbolRenderer() as ClusterRenderer;
                    if (cl != null)
                    {
                        ClusterSymbol symbol = cl.ClusterSymbol;
                        symbol.Color = GetColor(SelectedSymbolColor);
                    }
                }
                
            }           
        }

        #endregion

        #region Get and Set properties

        
        /// <summary>
        /// True only when the layer's set implements ILabelableSet and already carries a label
        /// renderer; any other set type counts as having none.
        /// </summary>
        bool HasLabelRenderer(object layer)
        {
            bool ok = false;

            object set = MapControl.GetSet(MapControl.GetLayerName(layer));
            ILabelableSet labelableSet = set as ILabelableSet;
            ok = (labelableSet != null && labelableSet.LabelRenderer != null);
            return ok;
        }

        /// <summary>
        /// A layer counts as valid unless its set is an EmptySet.
        /// </summary>
        bool IsValidLayer(object layer)
        {
            object set = MapControl.GetSet(MapControl.GetLayerName(layer));
            EmptySet es = set as EmptySet;
            bool ok = es == null;
            return ok;
        }


        /// <summary>
        /// Pushes the panel's label and symbol settings to the map after labels were switched on
        /// for a layer that had no label renderer. Each value is compared with the map's current
        /// one first and is only written when they differ.
        /// </summary>
        private void SetProperties()
        {
            Color color = MapControl.GetLabelColor(_layer);
            Color selColor = GetColor(SelectedLabelColor);
            if (selColor != color)
            {                
                MapControl.SetLabelColor(_layer, color);
            }
            int size = Convert.ToInt32(SelectedLabelSize);
            int labelSize = MapControl.GetLabelSize(_layer);
            if (labelSize != size)
            {
                MapControl.SetLabelSize(_layer, size);
            }
            String position = SelectedLabelPosition;
            String labelPosition = MapControl.GetLabelPlacement(_layer);
            // Before the placement is written, it is checked against the enum for the layer's
            // geometry. Text that does not parse is replaced by the default priority of a new
            // renderer of that kind; for example, a line layer whose text is not a LinePlacement
            // name gets the LineLabelRenderer default. The parsed values themselves are discarded,
            // so only the validity check matters.
            if (position != null && position != labelPosition)
            {
                ShapeType st = MapControl.GetLayerShapeType(_layer);
                if (st.IsPoint())
                {
                    try
                    {
                        // Point placements arrive as localized text, so they are parsed through
                        // ResourceEnumConverter rather than Enum.Parse.
                        PointPlacement pp = (PointPlacement)ResourceEnumConverter.EnumValueFromLocalizedText(position, typeof(PointPlacement));
                    }

                    catch (Exception)
                    {
                        PointLabelRenderer rend = new PointLabelRenderer();
                        position = rend.PointPlacementPriority.ToString();
                    }

                }
                else if (st.IsLine())
                {
                    try
                    {
                        LinePlacement lp = (LinePlacement)Enum.Parse(typeof(LinePlacement), position);
                    }
                    catch (Exception)
                    {
                        LineLabelRenderer rend = new LineLabelRenderer();
                        position = rend.LinePlacementPriority.ToString();
                    }
                }
                else if (st.IsPolygon())
                {
                    try
                    {
                        PointPlacement pp = (PointPlacement)Enum.Parse(typeof(PointPlacement), position);
                    }
                    catch (Exception)
                    {
                        PointLabelRenderer rend = new PointLabelRenderer();
                        position = rend.PointPlacementPriority.ToString();
                    }
                }
                MapControl.SetLabelPlacement(_layer, position);
            }           
            double offset = Convert.ToDouble(SelectedLabelOffset);
            double labelOffset = MapControl.GetLabelOffset(_layer);
            if (labelOffset != (offset))
            {
                MapControl.SetLabelOffset(_layer, offset);               
            }
            color = GetColor(SelectedSymbolColor);
            Color mapColor = MapControl.GetSymbolColor(_layer);
           // The symbol colour is written only when the layer has a colourable symbol, as decided
           // by GetHasSymbol into HasSymbolColor.
           if (mapColor != color && HasSymbolColor)
            {
                MapControl.SetSymbolColor(_layer, color);
            }                 
            
            bool b = MapControl.GetLabelHalo(_layer);
            if (b != LabelHaloVisible)
            {
                MapControl.SetLabelHalo(_layer, LabelHaloVisible);
            }
        }

        /// <summary>
        /// Points the panel at a layer. Its legend is subscribed so that legend edits trigger a
        /// refresh, then _layer and _layerName are stored together. No values are loaded here, so
        /// SetupCurrentLayer must follow.
        /// </summary>
        void SetCurrentLayer(object layer)
        {
            LegendItemCollection ic = MapControl.GetLayerLegend(layer);
            if (ic != null)
            {
                SubscribeToLegendChange(ic);
            }
            _layer = layer;                
            _layerName = MapControl.GetLayerName(layer);
        }

        /// <summary>
        /// Re-targets the panel to whichever layer the map has selected and reloads it. Called from
        /// the constructor, from layer-selection events and from symbol changes.
        /// </summary>
        public void Setup()
        {
            SetCurrentLayer(MapControl.SelectedLayer);
            SetupCurrentLayer();
        }

        /// <summary>
        /// Copies everything about _layer from the map into the bindable properties, in a fixed
        /// order. IsLayer is decided first because GetHasSymbol and CanLabel read it, and list
        /// properties are assigned before the selections that must be members of them. The work is
        /// skipped when the layer name, legend flag, legend label and cluster flag equal those of
        /// the last run.
        /// </summary>
        public void SetupCurrentLayer()
        {            
          lock (_setupInProgress)
          {
            if(_layer != null)
            {
                bool ok = IsLegendItem(_layer, out _legendLabel);

                IsLayer = !ok;

                bool hasColor;
                bool isCluster;
                bool isDefault;
                bool hasOutline;
                hasColor = GetHasSymbol(_layer, out isCluster, out isDefault , out hasOutline);

                // Snapshot compared with the previous one. IsEqual ignores the layer object
                // itself.
                DisplayedLayer displayedLayer = new DisplayedLayer(_layer, _layerName, _legendLabel, ok, isCluster);

                if (displayedLayer.IsEqual(_displayedLayer))
                {
                    return;
                }

                _displayedLayer = displayedLayer;

                // Mutes the echo of every assignment below back to the map. The finally block
                // re-enables routing whether the load succeeds or throws.
                _ignorePropertyChanged = true;
                try
                {   
                    bool has = HasLabelRenderer(_layer);

                    Name = MapControl.GetLayerName(_layer);

                    // Reading Category recomputes it from the layer subtype and, as side effects,
                    // sets NameReadOnly, LabelEnabled and IsNetwork. Assigning it back stores and
                    // notifies the result.
                    Category = Category;

                    // Forced back to true after the Category getter may have cleared it.
                    NameReadOnly = true;

                    HasSymbolColor = hasColor;

                    // An outline colour is offered only when a fill colour is offered and the
                    // symbol has an outline.
                    HasSymbolOutlineColor = hasColor && hasOutline;

                    IsCluster = isCluster;

                    IsDefault = isDefault;

                    IsLabelable = CanLabel(_layer);

                    SetMapTipable();

                    LayerVisible = MapControl.GetLayerVisibility(_layer);

                    IsValid = IsValidLayer(_layer);

                    // Map-tip visibility is read from the map when this panel manages it.
                    // Otherwise the registered callback supplies the value through
                    // SetUserPropertyValue.
                    if (IsManaged(_layerName, LAYERMAPTIPVISIBLE))
                    {
                        LayerMapTipVisible = MapControl.GetLayerMapTipVisibility(_layer);
                    }
                    else
                    {
                        SetUserPropertyValue(_layerName, LAYERMAPTIPVISIBLE);
                    }

                    LabelVisible = MapControl.GetLabelDisplayed(_layer);       

                    LabelList = MapControl.GetStandardFieldNames(_layer);

                    // The field already labelled on the map is preferred, then the first available
                    // field. If both lists are empty, SelectedLabel keeps its previous value.
                    List<string> sl = MapControl.GetLabeledFieldNames(_layer);
                    if (sl.Count > 0)
                    {
                        SelectedLabel = sl[0];
                    }
                    else if (LabelList.Count > 0)
                    {
                        SelectedLabel = LabelList[0];
                    }

                    // Size n maps to index n-1 of LabelSizeList, so 8 selects "8". A size of 0
                    // falls back to index 10, which holds the text "11".
                    int labelSize = MapControl.GetLabelSize(_layer);
                    if (labelSize != 0)
                    {
                        SelectedLabelSize = LabelSizeList[(labelSize-1)];
                    }
                    else
                    {
                        SelectedLabelSize = LabelSizeList[10];
                    }
                    string fname = MapControl.GetLabelFontName(_layer);
                    int fontIndex = -1;
                    // A font name not in the installed list falls back to the first family of
                    // LabelFontNameList.
                    var ool = HasFont(fname,out fontIndex);
                    if(!ool)
                    {
                        SelectedLabelFontName = LabelFontNameList[0];
                    }
                    else
                    {
                        SelectedLabelFontName = LabelFontNameList[fontIndex];
                    }

                    string lfst = MapControl.GetLabelFontStyle(_layer);

                    var capName = lfst.ToString();

                    // The style from the map is capitalized so that it matches the localized list
                    // entries; a style not found falls back to the first entry.
                    capName = GeneralUtilities.CapitalizeWords(capName);

                    int fontStyleIndex = _labelFontStyleList.IndexOf(capName);

                    // Index 0 is the localized None text, the first entry added by
                    // CreateLabelFontStyleList.
                    SelectedLabelFontStyle = LabelFontStyleList[fontStyleIndex >= 0 ? fontStyleIndex : 0];

                    Color color = MapControl.GetLabelColor(_layer);
                    SelectedLabelColor = GetMediaColor(color);

                    // Chooses the placement list and selection by geometry. For points, a map
                    // answer of "UNKNOWN" is replaced by the default priority of a new
                    // PointLabelRenderer, and that text is selected. Lines and polygons select the
                    // single entry of their list.
                    ShapeType shapeType = MapControl.GetLayerShapeType(_layer);
                    if (shapeType.IsPoint())
                    {
                        LabelPositionList = _pointLabelPositionList;
                        String position = MapControl.GetLabelPlacement(_layer);
                        if (position == "UNKNOWN")
                        {
                            PointLabelRenderer rend = new PointLabelRenderer();
                            position = rend.PointPlacementPriority.ToString();
                        }
                        SelectedLabelPosition = position;
                    }
                    else if (shapeType.IsLine())
                    {
                        LabelPositionList = _lineLabelPositionList;
                        String position = MapControl.GetLabelPlacement(_layer);
                        if (position == "UNKNOWN")
                        {
                            LineLabelRenderer rend = new LineLabelRenderer();
                            position = rend.LinePlacementPriority.ToString();
                        }
                        SelectedLabelPosition = LabelPositionList[0];

                    }
                    else if (shapeType.IsPolygon())
                    {
                        LabelPositionList = _polygonLabelPositionList;
                        String position = MapControl.GetLabelPlacement(_layer);
                        if (position == "UNKNOWN")
                        {
                            PointLabelRenderer rend = new PointLabelRenderer();
                            position = rend.PointPlacementPriority.ToString();
                        }
                        SelectedLabelPosition = LabelPositionList[0];
                    }
                    // The offset is truncated to an int and used as an index, which works because
                    // index i of LabelOffsetList holds "i". For example, 3.7 selects "3".
                    int offset = (int)MapControl.GetLabelOffset(_layer);

                    SelectedLabelOffset = LabelOffsetList[offset];


                    LabelHaloVisible = MapControl.GetLabelHalo(_layer);

                    
                    Transparency = MapControl.GetTransparency(_layer);

                    WrapperSet wset = MapControl.GetSet(_layerName) as WrapperSet;                                       

                    // A selected legend entry (ok true) gives false here whatever the callback
                    // answers.
                    IsNetwork = GetIsNetwork() && !ok;
                        
                    if (IsNetwork)
                    {
                       
                        // A set that is not yet split gets the default interval of 50 metres
                        // before it is shown.
                        if (!wset.SplitUp)
                        {
                            wset.SplitUpUnitValue = _initialSplitUnitValue;
                        }

                        // Assigning SelectedUnit first converts the previous Interval into the new
                        // unit and sets the flag that suppresses the resulting INTERVALUNIT
                        // notification. Interval is then overwritten with the set's own value.
                        SelectedUnit = _unitToName[wset.SplitUpUnitValue.Unit];

                        double dval = Convert.ToDouble(wset.SplitUpUnitValue.Value);

                        // The interval is shown in the set's own unit, the same unit that
                        // SelectedUnit shows.
                        Interval = dval;                        
                    }


                    // Symbol colours start from Black and take the value GetProperty returns when
                    // it is not null. The outline reuses the fill colour when no outline colour
                    // comes back.
                    if (HasSymbolColor)
                    {
                        color = Color.Black;

                        object ocolor = GetProperty(MapLayerViewModel.SELECTEDSYMBOLCOLOR);
                        if (ocolor != null)
                        {
                            color = (Color)ocolor;

                        }
                        SelectedSymbolColor = GetMediaColor(color);

                        if (HasSymbolOutlineColor)
                        {
                            ocolor = GetProperty(MapLayerViewModel.SELECTEDSYMBOLOUTLINECOLOR);
                            if (ocolor != null)
                            {
                                color = (Color)ocolor;

                            }
                            SelectedSymbolOutlineColor = GetMediaColor(color);
                        }
                    }

                    // The symbol section is shown for legend entries in every case. For whole
                    // layers it is shown only when there is a network interval or a colourable
                    // symbol.
                    HasSymbol = IsNetwork || HasSymbolColor;

                    ShowSymbol = true;

                    if (IsLayer)
                    {
                        ShowSymbol = HasSymbol;
                    }
                    
                    // Cluster text colour and size come from the cluster symbol's text symbol.
                    // Size uses the same index rule as label sizes, so a size of 0 falls back to
                    // "11".
                    if (IsCluster)
                    {
                        object set = MapControl.GetSet(_layerName);
                        ClusterRenderer cl = set.SymbolRenderer() as ClusterRenderer;
                        if(cl != null)
                        {
                            ClusterSymbol symbol = cl.ClusterSymbol;

                            SelectedClusterTextColor = GetMediaColor(symbol.TextSymbol.Color);

                            int val = symbol.TextSymbol.Size;
                            if (val != 0)
                            {
                                SelectedClusterTextSize = LabelSizeList[val - 1];
                            }
                            else
                            {                                
                                SelectedClusterTextSize = LabelSizeList[10];
                            }
                        }
                    }

                    // Subscribes to the renderer symbol's change event, removing the handler first
                    // so repeated setups keep a single handler. A symbol change then reruns Setup.
                    object set1 = MapControl.GetSet(MapControl.GetLayerName(_layer));

                    if (set1 != null)
                    {
                        object rend = set1.SymbolRenderer();
                        if(rend != null)
                        {
                            ISymbol symbol = rend.Symbol() as ISymbol;
                            if (symbol != null)
                            {
                                symbol.OnSymbolChanged -= new EventHandler<ValueEventArgs<SymbolPropertyType>>(symbol_OnSymbolChanged);
                                symbol.OnSymbolChanged += new EventHandler<ValueEventArgs<SymbolPropertyType>>(symbol_OnSymbolChanged);
                            }
                        }
                        
                    }                  
                }
                catch (Exception)
                {
                    // A failure while loading ends the load, leaving the remaining properties as
                    // they were.
                    _ignorePropertyChanged = false;
                }
                finally
                {
                    _ignorePropertyChanged = false;
                }
               
            }
            // Enables routing of notifications to SetCommonProperty. This line is not reached when
            // the snapshot check returned early.
            _setup = false;
           }            
        }

        /// <summary>
        /// Finds the font in LabelFontNameList. When the font is missing, fontIndex is -1 and the
        /// result is false.
        /// </summary>
        bool HasFont(string labelFontName,out int fontIndex)
        {
            fontIndex = _labelFontNameList.IndexOf(labelFontName);
            bool ok = fontIndex >= 0;
            return ok;
        }


        /// <summary>
        /// Pulls a managed property's value from its registered callback. For map-tip visibility
        /// the result is unboxed as bool and applied only when the layer is the one currently
        /// shown, since SetPropertyManaged can register any layer.
        /// </summary>
        void SetUserPropertyValue(string layerName,string propertyName)
        {
            object obj = RunGetCallBack(layerName, propertyName);
            if (propertyName == LAYERMAPTIPVISIBLE)
            {
                if(_layerName == layerName)
                {
                    LayerMapTipVisible = (bool)obj;
                }
            }
        }

        /// <summary>
        /// A selection counts as a legend item only when the layer's legend has a selected entry
        /// whose label is non-null and differs from the layer name. Selecting the entry that
        /// carries the layer's own name counts as the whole layer. legendLabel returns the selected
        /// label whenever an entry is selected.
        /// </summary>
        private bool IsLegendItem(object layer,out string legendLabel)
        {
            bool isLegendItem = false;
            legendLabel = null;

            LegendItemCollection ic = MapControl.GetLayerLegend(layer);
            LegendItem selectedLegendItem = ic.SelectedLegendItem;
            if (selectedLegendItem != null)
            {
                String name = MapControl.GetLayerName(layer);
                legendLabel = selectedLegendItem.Label;
                if (legendLabel != null && legendLabel != name)
                {                    
                    isLegendItem = true;
                }
            }

            return isLegendItem;
        }

        #endregion
        
        #region Subscribinng

        /// <summary>
        /// Hooks the map's layer changed, selected and deleted events, this object's own
        /// PropertyChanged, and the no-map-tip filter. UnSubscribeToChanges runs first, so the
        /// legend handlers of all layers are detached before new ones are attached.
        /// </summary>
        private void SubscribeToChanges()
        {
            _layer = MapControl.SelectedLayer;

            // MapControl is used through its IMapLayers interface for the layer events.
            IMapLayers mapLayers = MapControl;

            UnSubscribeToChanges();

          
            // Removing before adding keeps a single handler even if this method runs twice,
            // because delegates built from the same method and instance compare equal.
            mapLayers.OnMapLayerChanged -= new EventHandler<ValueEventArgs<Tuple>>(mapLayers_OnMapLayerChanged);
            mapLayers.OnMapLayerChanged += new EventHandler<ValueEventArgs<Tuple>>(mapLayers_OnMapLayerChanged);

            mapLayers.OnMapLayerSelected -= new EventHandler<StringEventArgs>(mapLayers_OnMapLayerSelected);
            mapLayers.OnMapLayerSelected += new EventHandler<StringEventArgs>(mapLayers_OnMapLayerSelected);
            
            mapLayers.OnMapLayerDeleted -= new EventHandler<StringEventArgs>(mapLayers_OnMapLayerDeleted);
            mapLayers.OnMapLayerDeleted += new EventHandler<StringEventArgs>(mapLayers_OnMapLayerDeleted);

            // Own notifications are the channel through which user edits reach the map, via
            // MapLayerViewModel_PropertyChanged.
            PropertyChanged -= new PropertyChangedEventHandler(MapLayerViewModel_PropertyChanged);
            PropertyChanged += new PropertyChangedEventHandler(MapLayerViewModel_PropertyChanged);

            _layerNoMapTipFilter.CollectionChanged += new NotifyCollectionChangedEventHandler(_layerNoMapTipFilter_CollectionChanged);
        }     
        

        /// <summary>
        /// Detaches the legend handlers of one layer; UnSubscribeToLegendChange accepts a null
        /// legend.
        /// </summary>
        private void UnSubscribeToLayerChange(object layer)
        {
            LegendItemCollection ic = MapControl.GetLayerLegend(layer);
            UnSubscribeToLegendChange(ic);
        }

        /// <summary>
        /// Used when a layer is deleted: its legend is found again from the layer name.
        /// </summary>
        private void UnSubscribeToLayerNameChange(String layerName)
        {
            LegendItemCollection ic = MapControl.GetLayerLegend(MapControl.GetLayer(layerName));
            UnSubscribeToLegendChange(ic);
        }

        /// <summary>
        /// Detaches the map and own-property handlers, the legend handlers of every layer on the
        /// map, and the filter handler. Dispose calls it.
        /// </summary>
        private void UnSubscribeToChanges()
        {
            IMapLayers mapLayers = (IMapLayers)MapControl;

            mapLayers.OnMapLayerChanged -= new EventHandler<ValueEventArgs<Tuple>>(mapLayers_OnMapLayerChanged);
            mapLayers.OnMapLayerSelected -= new EventHandler<StringEventArgs>(mapLayers_OnMapLayerSelected);            
            PropertyChanged -= new PropertyChangedEventHandler(MapLayerViewModel_PropertyChanged);            
            
            List<object> layers = MapControl.GetLayers();
            foreach (object layer in layers)
            {
                UnSubscribeToLayerChange(layer);
            }

            _layerNoMapTipFilter.CollectionChanged -= new NotifyCollectionChangedEventHandler(_layerNoMapTipFilter_CollectionChanged);
        }

        /// <summary>
        /// Listens both to entries being added to or removed from the legend and to property
        /// changes on each existing entry. Both kinds of event funnel into
        /// TriggerLegendItemchanged.
        /// </summary>
        void SubscribeToLegendChange(LegendItemCollection legend)
        {

            legend.CollectionChanged -= new NotifyCollectionChangedEventHandler(legend_CollectionChanged);
            legend.CollectionChanged += new NotifyCollectionChangedEventHandler(legend_CollectionChanged);
            foreach (LegendItem item in legend)
            {
                item.PropertyChanged -= new PropertyChangedEventHandler(legend_PropertyChanged);
                item.PropertyChanged += new PropertyChangedEventHandler(legend_PropertyChanged);
            }
        }

        private void UnSubscribeToLegendChange(LegendItemCollection legend)
        {
            if (legend != null)
            {
                legend.CollectionChanged -= new NotifyCollectionChangedEventHandler(legend_CollectionChanged);
                foreach (LegendItem item in legend)
                {
                    item.PropertyChanged -= new PropertyChangedEventHandler(legend_PropertyChanged);
                }
            }
        }

        /// <summary>
        /// Any change to a legend collection re-evaluates the panel against that legend's selected
        /// entry.
        /// </summary>
        void legend_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            LegendItemCollection ic = sender as LegendItemCollection;
            LegendItem selectedLegendItem = ic.SelectedLegendItem;
            TriggerLegendItemchanged(selectedLegendItem);
        }
        
        /// <summary>
        /// A property change on one entry is handled as if that entry were selected.
        /// </summary>
        void legend_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            LegendItem selectedLegendItem = sender as LegendItem;
            TriggerLegendItemchanged(selectedLegendItem);
        }

        /// <summary>
        /// Follows a legend change. When the entry's label differs from its parent group name, the
        /// panel switches to the group's layer and reloads. When the label equals the group name,
        /// nothing happens. With no entry, the current layer is reloaded. The DisplayedLayer check
        /// in SetupCurrentLayer stops reloads when nothing relevant changed.
        /// </summary>
        void TriggerLegendItemchanged(LegendItem legendItem)
        {

            if (legendItem != null)
            {
                LegendItemCollection groupItem = legendItem.Parent;                


                String layerName = groupItem.Name;
                String name = layerName;
                if (legendItem != null)
                {
                    name = legendItem.Label;
                    if (layerName != name)
                    {
                        object layer = MapControl.GetLayer(layerName);
                        if (layer != null)
                        {
                            SetCurrentLayer(layer);
                            SetupCurrentLayer();
                        }
                    }
                }
            }
            else
            {
                SetupCurrentLayer();
            }
        }

        /// <summary>
        /// Any change on the displayed renderer symbol reloads the whole panel from the selected
        /// layer.
        /// </summary>
        void symbol_OnSymbolChanged(object sender, ValueEventArgs<SymbolPropertyType> e)
        {
            Setup();
        }

        /// <summary>
        /// Labelling is offered only for whole layers that the map says can be labelled. When their
        /// set is a WrapperSet or SpatialFileSet with a ClusterRenderer, labelling is offered only
        /// while clustering is off. The renderer's property changes are subscribed, so toggling
        /// clustering reloads the panel.
        /// </summary>
        bool CanLabel(object layer)
        {
            bool label = false;
            if (IsLayer)
            {
                label = MapControl.CanLabel(layer);

                if (label)
                {
                    object set = MapControl.GetSet(MapControl.GetLayerName(layer));
                    WrapperSet wset = set as WrapperSet;
                    SpatialFileSet sset = set as SpatialFileSet;
                    if (wset != null || sset != null)
                    {
                        ClusterRenderer cl = null;

                        if (wset != null)
                        {
                            cl = wset.SymbolRenderer as ClusterRenderer;
                        }
                        if (sset != null)
                        {
                            cl = sset.SymbolRenderer as ClusterRenderer;
                        }

                        if (cl != null)
                        {
                            // With clustering on, labelling is disabled; with it off, labelling
                            // stays allowed.
                            label = !cl.IsCluster;

                            cl.PropertyChanged -= new PropertyChangedEventHandler(clusterRenderer_PropertyChanged);
                            cl.PropertyChanged += new PropertyChangedEventHandler(clusterRenderer_PropertyChanged);
                        }
                    }
                }
            }           

            return label;
        }
                                                    
        /// <summary>
        /// Reloads the current layer, since clustering affects IsLabelable and the symbol flags.
        /// </summary>
        void clusterRenderer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetupCurrentLayer();
        }                                 

        /// <summary>
        /// Decides what symbol editing the panel offers. For a whole layer backed by a WrapperSet
        /// or SpatialFileSet, a missing or cluster renderer means no symbol. Otherwise the first
        /// legend entry's source symbol decides: point, line or fill symbols have a colour, and a
        /// fill symbol with an outline also has an outline colour. For a legend entry of a
        /// clustered set, the entry label decides.
        /// </summary>
        bool GetHasSymbol(object layer, out bool isCluster, out bool isDefault , out bool hasOutline)
        {
            bool hasSymbol = false;

            isDefault = false;

            isCluster = false;

            hasOutline = false;

            String label_cluster = Resources.ClusterLabel;

            String label_default = Resources.DefaultLabel;            

            LegendItemCollection legend = MapControl.GetLayerLegend(layer);
            object set = MapControl.GetSet(MapControl.GetLayerName(layer));
            WrapperSet wset = set as WrapperSet;
            SpatialFileSet sset = set as SpatialFileSet;

            if (IsLayer)
            {
                if (wset != null)
                {
                    if (wset.SymbolRenderer == null || wset.SymbolRenderer is ClusterRenderer)
                    {
                        return false;
                    }
                }
                else if (sset != null)
                {
                    if (sset.SymbolRenderer == null || sset.SymbolRenderer is ClusterRenderer)
                    {
                        return false;
                    }
                }
                
                // Only the first legend entry is examined; an empty legend leaves hasSymbol false.
                if (legend.Count > 0)
                {
                    LegendItem item = legend[0];
                    if (item.SourceSymbol != null)
                    {
                        hasSymbol = item.SourceSymbol is PointSymbol || item.SourceSymbol is LineSymbol || item.SourceSymbol is FillSymbol;
                        hasOutline = item.SourceSymbol is FillSymbol && (item.SourceSymbol as FillSymbol).Outline != null;
                    }
                }
            }
            else
            {
                if (wset != null)
                {
                    if (wset.SymbolRenderer == null)
                    {
                        return false;
                    }
                    if (wset.SymbolRenderer is ClusterRenderer)
                    {
                        LegendItem selectedLegendItem = legend.SelectedLegendItem;
                        if (selectedLegendItem != null)
                        {
                            String label = selectedLegendItem.Label;
                            if (label != null)
                            {
                                // Matching is a case-insensitive substring test against the
                                // resource texts. The cluster test runs first, so a label
                                // containing both the cluster and the default text counts as a
                                // cluster entry.
                                if (label.ToLower().Contains(label_cluster.ToLower()))
                                {
                                    hasSymbol = true;
                                    isCluster = true;
                                }
                                else if (label.ToLower().Contains(label_default.ToLower()))
                                {
                                    hasSymbol = true;
                                    isCluster = false;
                                    isDefault = true;
                                }
                            }
                        }                        
                    }
                }
                else if (sset != null)
                {
                    if (sset.SymbolRenderer == null)
                    {
                        return false;
                    }
                    if (sset.SymbolRenderer is ClusterRenderer)
                    {
                        LegendItem selectedLegendItem = legend.SelectedLegendItem;
                        String label = selectedLegendItem.Label;
                        if (label != null)
                        {
                            if (label.ToLower().Contains(label_cluster.ToLower()))
                            {
                                hasSymbol = true;
                                isCluster = true;
                            }
                            else if (label.ToLower().Contains(label_default.ToLower()))
                            {
                                hasSymbol = true;
                                isCluster = false;
                                isDefault = true;
                            }
                        }
                    }
                }              
            }

            return hasSymbol;
        }  

        #endregion 

        #region IsNetworkAndInterval
        
        /// <summary>
        /// When false, interval edits stay in the view model and are not written to the selected
        /// WrapperSet.
        /// </summary>
        private bool _applyInterval = true;
        public bool ApplyInterval
        {
            get
            {
                return _applyInterval;
            }
            set
            {
                _applyInterval = value;
            }
        }



        /// <summary>
        /// Asks the host, through SetTypeCallBack, whether the map's selected set is a network;
        /// without a callback the answer is false.
        /// </summary>
        private bool GetIsNetwork()
        {
            bool ok = false;
            if (_setTypeCallBack != null)
            {
                ok = _setTypeCallBack(MapControl.SelectedSet, SetType.Network);
            }
            return ok;
        }

        //IsSetNetwork
        public delegate bool IsSetTypeCallBack(object layer,SetType setType);

        private IsSetTypeCallBack _setTypeCallBack = null;
        /// <summary>
        /// Assigning a callback immediately re-evaluates IsNetwork for the current selection.
        /// </summary>
        public IsSetTypeCallBack SetTypeCallBack
        {
            get
            {
                return _setTypeCallBack;
            }
            set
            {
                _setTypeCallBack = value;
                IsNetwork = GetIsNetwork();
            }
        }

        
        private ObservableCollection<String> _layerNoMapTipFilter = new ObservableCollection<string>();
        /// <summary>
        /// Names of layers for which map tips are not offered. Changes to the collection subscribed
        /// in SubscribeToChanges rerun SetMapTipable.
        /// </summary>
        public ObservableCollection<String> LayerNoMapTipFilter
        {
            get
            {
                return _layerNoMapTipFilter;
            }
            set
            {
                _layerNoMapTipFilter = value;
            }
        }
        #endregion

        #region Model navigation

        /// <summary>
        /// Drops the legend subscriptions of the deleted layer, which is looked up by name.
        /// </summary>
        void mapLayers_OnMapLayerDeleted(object sender, StringEventArgs e)
        {
            String name = e.Value;
            UnSubscribeToLayerNameChange(name);
        }

        void mapLayers_OnMapLayerSelected(object sender, StringEventArgs e)
        {
            Setup();
        }

        /// <summary>
        /// Mirrors map-side changes into the panel, but only for the selected layer, compared by
        /// reference. The tuple's Start carries the LayerPropertyType and End carries the layer.
        /// LabelVisible and Transparency notify even when unchanged, so those values pass through
        /// SetCommonProperty again once routing is enabled.
        /// </summary>
        void mapLayers_OnMapLayerChanged(object sender, ValueEventArgs<Tuple> e)
        {
            LayerPropertyType type = (LayerPropertyType)e.Value.Start;
            object layer = e.Value.End;

            object selLayer = MapControl.SelectedLayer;
           
            if (selLayer == layer)
            {                
                if (type == LayerPropertyType.Labelling)
                {
                    LabelVisible = MapControl.GetLabelDisplayed(layer);
                }
                else if (type == LayerPropertyType.Visibility)
                {
                    LayerVisible = MapControl.GetLayerVisibility(layer);
                }                
                else if (type == LayerPropertyType.Transparency)
                {
                    Transparency = MapControl.GetTransparency(layer);
                }
                              
            }
        }

        #endregion

        /// <summary>
        /// Default split interval of 50 metres, given to a network set that is not split yet.
        /// </summary>
        private UnitValue _initialSplitUnitValue = new UnitValue(Unit.METER, 50);
        
        #region Unit conversion  

        /// <summary>
        /// Builds two-way lookups between the short unit names shown in the panel and Unit values,
        /// plus the ordered name list "ft", "m", "km", "mi". That order makes "ft" the default
        /// SelectedUnit. The Count check makes repeated calls harmless.
        /// </summary>
        void CreateUnitsMapping()
        {
            if (_nameToUnit.Count == 0)
            {
                _nameToUnit.Add("ft", Unit.FOOT);
                _nameToUnit.Add("m", Unit.METER);
                _nameToUnit.Add("km", Unit.KM);
                _nameToUnit.Add("mi", Unit.MILE);
                _unitNames.Add("ft");
                _unitNames.Add("m");
                _unitNames.Add("km");
                _unitNames.Add("mi");
                _unitToName.Add(Unit.FOOT, "ft");
                _unitToName.Add(Unit.METER, "m");
                _unitToName.Add(Unit.KM, "km");
                _unitToName.Add(Unit.MILE, "mi");
            }
        }

        /// <summary>
        /// Used by Interval and SelectedUnit to build and convert UnitValue objects. A name outside
        /// the four keys throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, Unit> _nameToUnit = new Dictionary<string, Unit>();
        private List<String> _unitNames = new List<string>();
        private Dictionary<Unit, string> _unitToName = new Dictionary<Unit, string>();
        #endregion

        #region Properties

  
         private string _name;
        /// <summary>
        /// The getter returns the map's selected layer name and caches it in _name. The setter
        /// stores nothing and only notifies NAME when the value differs from that cache.
        /// </summary>
        public string Name
        {
            get 
            {
                _name = MapControl.SelectedLayerName;
                return _name;
            }
            set 
            {
                if (value != _name)
                {
                    OnPropertyChanged(NAME);
                }
            }
        }
        
        private string _nameLabel;
        /// <summary>
        /// Like the other resource-backed labels, it is loaded from toolkit resources on first read
        /// while null, and notifies only when a different text is assigned.
        /// </summary>
        public string NameLabel
        {
            get
            {
                if (_nameLabel == null)
                {
                    _nameLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.NameLabel;
                }
                return _nameLabel;
            }
            set
            {
                if (value != _nameLabel)
                {
                    _nameLabel = value;
                    OnPropertyChanged(NAMELABEL);
                }
            }
        }
        private bool _nameReadOnly = true;
        public bool NameReadOnly
        {
            get
            {
                return _nameReadOnly;
            }
            set
            {
                if (value != _nameReadOnly)
                {
                    _nameReadOnly = value;
                    OnPropertyChanged(NAMEREADONLY);
                }
            }
        }

        /// <summary>
        /// Fixed English default, unlike the resource-loaded labels.
        /// </summary>
        private string _categoryLabel = "Category";
        public string CategoryLabel
        {
            get
            {
                return _categoryLabel;
            }
            set
            {
                if (value != _categoryLabel)
                {
                    _categoryLabel = value;
                    OnPropertyChanged(CATEGORYLABEL);
                }
            }
        }

        private string _visibilityLabel = "Visibility";
        public string VisibilityLabel
        {
            get
            {
                return _visibilityLabel;
            }
            set
            {
                if (value != _visibilityLabel)
                {
                    _visibilityLabel = value;
                    OnPropertyChanged(VISIBILITYLABEL);
                }
            }
        }

        private string _mapTipVisibilityLabel = null;
        public string MapTipVisibilityLabel
        {
            get
            {
                if (_mapTipVisibilityLabel == null)
                {
                    _mapTipVisibilityLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.MapTipVisibilityLabel;
                }
                return _mapTipVisibilityLabel;
            }
            set
            {
                if (value != _mapTipVisibilityLabel)
                {
                    _mapTipVisibilityLabel = value;
                    OnPropertyChanged(MAPTIPVISIBILITYLABEL);
                }
            }
        }

        private string _category = "Unknown";
        /// <summary>
        /// Computed on every read from the selected layer's subtype. ArcGIS Server layers give
        /// "Server", make the name read-only, disable labelling and clear IsNetwork. All other
        /// layers give "Standard" and enable labelling; for them, the name is read-only and
        /// IsNetwork is set only when the cached _name is "Network". The getter does not return the
        /// value stored by the setter.
        /// </summary>
        public string Category
        {
            get
            {

                object layer = MapControl.SelectedLayer;
                LayerSubType lst = MapUtilities.GetLayerSubType(layer);

                String category = "Standard";

                if (lst == LayerSubType.ArcGisServer)
                {
                    category = "Server";

                    NameReadOnly = true;
                   
                    LabelEnabled = false;
                    IsNetwork = false;
                }
                else
                {
                    if (_name == "Network")
                    {
                        NameReadOnly = true;
                       
                        IsNetwork = true;
                    }
                    else
                    {
                        NameReadOnly = false;
                       
                        IsNetwork = false;
                    }

                    LabelEnabled = true;
                }

                return category;

            }
            set
            {
                _category = value;
                OnPropertyChanged(CATEGORY);
            }
        }

        private bool _layerVisible = true;
        /// <summary>
        /// Notifies only on a real change, so reloading an unchanged visibility does not reach the
        /// map.
        /// </summary>
        public bool LayerVisible
        {
            get
            {
                return _layerVisible;
            }
            set
            {
                bool newVis = _layerVisible != value;
                if (newVis)
                {
                    _layerVisible = value;
                    OnPropertyChanged(LAYERVISIBLE);
                }
            }
        }

        private String _isValidLabel = "Layer not valid";
        public string IsValidLabel
        {
            get
            {
                return _isValidLabel;
            }
            set
            {
                if (value != _isValidLabel)
                {
                    _isValidLabel = value;
                    OnPropertyChanged(ISVALIDLABEL);
                }
            }
        }


        private bool _isValid = true;
        /// <summary>
        /// Notifies on every assignment, even when the value is unchanged.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
                OnPropertyChanged(ISVALID);
            }
        }

        private bool _layerMapTipVisible = true;
        public bool LayerMapTipVisible
        {
            get
            {
                return _layerMapTipVisible;
            }
            set
            {
                if (value != _layerMapTipVisible)
                {
                    _layerMapTipVisible = value;
                    OnPropertyChanged(LAYERMAPTIPVISIBLE);
                }
            }
        }

        private bool _isLabelable = true;
        public bool IsLabelable
        {
            get
            {
                return _isLabelable;
            }
            set
            {
                if (_isLabelable != value)
                {
                    _isLabelable = value;
                    OnPropertyChanged(ISLABELABLE);
                }
            }
        }

        void _layerNoMapTipFilter_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SetMapTipable();
        }

        /// <summary>
        /// Map tips follow IsLabelable, so a layer that cannot be labelled has none. They are also
        /// switched off when the layer name is in LayerNoMapTipFilter. For example, a labelable
        /// layer "Roads" with "Roads" in the filter gets IsMapTipable false.
        /// </summary>
        private void SetMapTipable()
        {
            bool isMapTip = IsLabelable;
            if (IsLabelable && _layerNoMapTipFilter.Count > 0 && _layerNoMapTipFilter.Contains(_layerName))
            {
                isMapTip = false;
            }
            IsMapTipable = isMapTip;
        }


        private bool _isMapTipable = true;
        public bool IsMapTipable
        {
            get
            {
                return _isMapTipable;
            }
            set
            {
                if (_isMapTipable != value)
                {
                    _isMapTipable = value;
                    OnPropertyChanged(ISMAPTIPABLE);
                }
            }
        }

        private bool _isCluster = false;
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
                    OnPropertyChanged(ISCLUSTER);
                }
            }
        }

        private bool _isDefault = false;
        /// <summary>
        /// Unlike the neighbouring flags, this setter raises no notification.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                _isDefault = value;
            }
        }

        private bool _isVisibilityVisible = true;
        public bool IsVisibilityVisible
        {
            get
            {
                return _isVisibilityVisible;
            }
            set
            {
                if (_isVisibilityVisible != value)
                {
                    _isVisibilityVisible = value;
                    OnPropertyChanged(ISVISIBILITYVISIBLE);
                }
            }
        }

        private bool _okCancelButtonBar = false;
        public bool OkCancelButtonBar
        {
            get
            {
                return _okCancelButtonBar;
            }
            set
            {
                if (_okCancelButtonBar != value)
                {
                    _okCancelButtonBar = value;
                    OnPropertyChanged(OKCANCELBUTTONBAR);
                }
            }
        }

        private bool _labelVisible = true;
        /// <summary>
        /// Notifies on every assignment, so each load or map event re-applies label visibility
        /// through SetCommonProperty once routing is enabled.
        /// </summary>
        public bool LabelVisible
        {
            get
            {
                return _labelVisible;
            }
            set
            {
                _labelVisible = value;
                OnPropertyChanged(LABELVISIBLE);
            }
        }

        private string _labelVisibleLabel = null;
        public string LabelVisibleLabel
        {
            get
            {

                if (_labelVisibleLabel == null)
                {
                    _labelVisibleLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.LabelVisibleLabel;
                }
                return _labelVisibleLabel;
            }
            set
            {
                if (_labelVisibleLabel != value)
                {
                    _labelVisibleLabel = value;
                    OnPropertyChanged(LABELVISIBLELABEL);
                }
            }
        }

        private bool _labelHaloVisible = true;
        public bool LabelHaloVisible
        {
            get
            {
                return _labelHaloVisible;
            }
            set
            {
                _labelHaloVisible = value;
                OnPropertyChanged(LABELHALOVISIBLE);
            }
        }

        private string _labelHaloVisibleLabel = null;
        public string LabelHaloVisibleLabel
        {
            get
            {
                if (_labelHaloVisibleLabel == null)
                {
                    _labelHaloVisibleLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.LabelHaloVisibleLabel;
                }
                return _labelHaloVisibleLabel;
            }
            set
            {
                if (_labelHaloVisibleLabel != value)
                {
                    _labelHaloVisibleLabel = value;
                    OnPropertyChanged(LABELHALOVISIBLELABEL);
                }
            }
        }


        private string _labelListLabel;
        public string LabelListLabel
        {
            get
            {
                if (_labelListLabel == null)
                {
                    _labelListLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.LabelListLabel;
                }
                return _labelListLabel;
            }
            set
            {
                if (_labelListLabel != value)
                {
                    _labelListLabel = value;
                    OnPropertyChanged(LABELLISTLABEL);
                }
            }
        }

        private List<String> _labelList = new List<string>();
        public List<String> LabelList
        {
            get
            {
                return _labelList;
            }
            set
            {
                _labelList = value;
                OnPropertyChanged(LABELLIST);
            }
        }

        private String _selectedLabel;
        /// <summary>
        /// Only null or a member of LabelList is accepted; any other value is ignored without a
        /// notification. Assign LabelList before selecting a field from a new layer.
        /// </summary>
        public String SelectedLabel
        {
            get
            {
                return _selectedLabel;
            }
            set
            {
                if (_selectedLabel != value)
                {
                    if (value != null)
                    {
                        if (LabelList.Contains(value))
                        {
                            _selectedLabel = value;
                            OnPropertyChanged(SELECTEDLABEL);
                        }
                    }
                    else
                    {
                        _selectedLabel = value;
                        OnPropertyChanged(SELECTEDLABEL);
                    }
                }
            }
        }

        private string _labelSizeLabel;
        public string LabelSizeLabel
        {
            get
            {
                if (_labelSizeLabel == null)
                {
                    _labelSizeLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.LabelSizeLabel;
                }
                return _labelSizeLabel;
            }
            set
            {
                if (_labelSizeLabel != value)
                {
                    _labelSizeLabel = value;
                    OnPropertyChanged(LABELSIZELABEL);
                }
            }
        }


        private string _labelFontNameLabel;
        public string LabelFontNameLabel
        {
            get
            {
                if (_labelFontNameLabel == null)
                {
                    _labelFontNameLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.LabelFontNameLabel;
                }
                return _labelFontNameLabel;
            }
            set
            {
                if (_labelFontNameLabel != value)
                {
                    _labelFontNameLabel = value;
                    OnPropertyChanged(LABELFONTNAMELABEL);
                }
            }
        }

        private List<String> _labelFontNameList = new List<string>();
        public List<String> LabelFontNameList
        {
            get
            {
                return _labelFontNameList;
            }
            set
            {
                _labelFontNameList = value;
                OnPropertyChanged(LABELFONTNAMELIST);
            }
        }

        private String _selectedLabelFontName;
        /// <summary>
        /// Notifies on every assignment; SetCommonProperty then sends the name to the map.
        /// </summary>
        public String SelectedLabelFontName
        {
            get
            {
                return _selectedLabelFontName;
            }
            set
            {
                _selectedLabelFontName = value;
                OnPropertyChanged(SELECTEDLABELFONTNAME);
            }
        }


        private string _labelFontStyleLabel;
        public string LabelFontStyleLabel
        {
            get
            {
                if (_labelFontStyleLabel == null)
                {
                    _labelFontStyleLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.LabelFontStyleLabel;
                }
                return _labelFontStyleLabel;
            }
            set
            {
                if (_labelFontStyleLabel != value)
                {
                    _labelFontStyleLabel = value;
                    OnPropertyChanged(LABELFONTSTYLELABEL);
                }
            }
        }

        private List<String> _labelFontStyleList = new List<string>();
        public List<String> LabelFontStyleList
        {
            get
            {
                return _labelFontStyleList;
            }
            set
            {
                _labelFontStyleList = value;
                OnPropertyChanged(LABELFONTSTYLELIST);
            }
        }

        private String _selectedLabelFontStyle;
        public String SelectedLabelFontStyle
        {
            get
            {
                return _selectedLabelFontStyle;
            }
            set
            {
                _selectedLabelFontStyle = value;
                OnPropertyChanged(SELECTEDLABELFONTSTYLE);
            }
        }

        private string _clusterTextSizeLabel;
        public string ClusterTextSizeLabel
        {
            get
            {
                if (_clusterTextSizeLabel == null)
                {
                    _clusterTextSizeLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.ClusterTextSizeLabel;
                }
                return _clusterTextSizeLabel;
            }
            set
            {
                if (_clusterTextSizeLabel != value)
                {
                    _clusterTextSizeLabel = value;
                    OnPropertyChanged(CLUSTERTEXTSIZELABEL);
                }
            }
        }


        private List<String> _labelSizeList = new List<string>();
        public List<String> LabelSizeList
        {
            get
            {
                return _labelSizeList;
            }
            set
            {
                _labelSizeList = value;
                OnPropertyChanged(LABELSIZELIST);
            }
        }

        private String _selectedLabelSize;
        /// <summary>
        /// Holds the text of a LabelSizeList entry, such as "11"; SetCommonProperty converts it to
        /// an int.
        /// </summary>
        public String SelectedLabelSize
        {
            get
            {
                return _selectedLabelSize;
            }
            set
            {
                _selectedLabelSize = value;
                OnPropertyChanged(SELECTEDLABELSIZE);
            }
        }

        private String _selectedClusterTextSize;
        public String SelectedClusterTextSize
        {
            get
            {
                return _selectedClusterTextSize;
            }
            set
            {
                _selectedClusterTextSize = value;
                OnPropertyChanged(SELECTEDCLUSTERTEXTSIZE);
            }
        }


        private string _labelColorLabel;
        public string LabelColorLabel
        {
            get
            {
                if (_labelColorLabel == null)
                {
                    _labelColorLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.LabelColorLabel;
                }
                return _labelColorLabel;
            }
            set
            {
                if (_labelColorLabel != value)
                {
                    _labelColorLabel = value;
                    OnPropertyChanged(LABELCOLORLABEL);
                }
            }
        }

        private System.Windows.Media.Color _selectedLabelColor = System.Windows.Media.Color.FromRgb(255,0,0);
        /// <summary>
        /// Colours are WPF media colours for binding; GetColor converts them to System.Drawing
        /// colours for the map control. Red is the initial value before a layer is loaded.
        /// </summary>
        public System.Windows.Media.Color SelectedLabelColor
        {
            get
            {
                return _selectedLabelColor;
            }
            set
            {
                if (_selectedLabelColor != value)
                {
                    _selectedLabelColor = value;
                    OnPropertyChanged(SELECTEDLABELCOLOR);
                }
            }
        }

        private string _symbolColorLabel;
        public string SymbolColorLabel
        {
            get
            {
                if (_symbolColorLabel == null)
                {
                    _symbolColorLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.SymbolColorLabel;
                }
                return _symbolColorLabel;
            }
            set
            {
                if (_symbolColorLabel != value)
                {
                    _symbolColorLabel = value;
                    OnPropertyChanged(SYMBOLCOLORLABEL);
                }
            }
        }

        private string _symbolOutlineColorLabel;
        public string SymbolOutlineColorLabel
        {
            get
            {
                if (_symbolOutlineColorLabel == null)
                {
                    _symbolOutlineColorLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.SymbolOutlineColorLabel;
                }
                return _symbolOutlineColorLabel;
            }
            set
            {
                if (_symbolOutlineColorLabel != value)
                {
                    _symbolOutlineColorLabel = value;
                    OnPropertyChanged(SYMBOLOUTLINECOLORLABEL);
                }
            }
        }

        private string _clusterTextColorLabel;
        public string ClusterTextColorLabel
        {
            get
            {
                if (_clusterTextColorLabel == null)
                {
                    _clusterTextColorLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.ClusterTextColorLabel;
                }
                return _clusterTextColorLabel;
            }
            set
            {
                if (_clusterTextColorLabel != value)
                {
                    _clusterTextColorLabel = value;
                    OnPropertyChanged(CLUSTERTEXTCOLORLABEL);
                }
            }
        }

        private System.Windows.Media.Color _selectedSymbolColor = System.Windows.Media.Color.FromRgb(255, 0, 0);
        public System.Windows.Media.Color SelectedSymbolColor
        {
            get
            {
                return _selectedSymbolColor;
            }
            set
            {
                if (_selectedSymbolColor != value)
                {
                    _selectedSymbolColor = value;
                    OnPropertyChanged(SELECTEDSYMBOLCOLOR);
                }
            }
        }

        private System.Windows.Media.Color _selectedSymbolOutlineColor = System.Windows.Media.Color.FromRgb(255, 0, 0);
        public System.Windows.Media.Color SelectedSymbolOutlineColor
        {
            get
            {
                return _selectedSymbolOutlineColor;
            }
            set
            {
                if (_selectedSymbolOutlineColor != value)
                {
                    _selectedSymbolOutlineColor = value;
                    OnPropertyChanged(SELECTEDSYMBOLOUTLINECOLOR);
                }
            }
        }

        private System.Windows.Media.Color _selectedClusterTextColor = System.Windows.Media.Color.FromRgb(255, 0, 0);
        public System.Windows.Media.Color SelectedClusterTextColor
        {
            get
            {
                return _selectedClusterTextColor;
            }
            set
            {
                if (_selectedClusterTextColor != value)
                {
                    _selectedClusterTextColor = value;
                    OnPropertyChanged(SELECTEDCLUSTERTEXTCOLOR);
                }
            }
        }

        private string _labelPositionLabel = null;
        public string LabelPositionLabel
        {
            get
            {
                if (_labelPositionLabel == null)
                {
                    _labelPositionLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.LabelPositionLabel;
                }
                return _labelPositionLabel;
            }
            set
            {
                if (_labelPositionLabel != value)
                {
                    _labelPositionLabel = value;
                    OnPropertyChanged(LABELPOSITIONLABEL);
                }
            }
        }

        private List<String> _labelPositionList = new List<string>();
        public List<String> LabelPositionList
        {
            get
            {
                return _labelPositionList;
            }
            set
            {
                _labelPositionList = value;
                OnPropertyChanged(LABELPOSITIONLIST);
            }
        }

        private String _selectedLabelPosition;
        /// <summary>
        /// Holds placement text in the form used by the current LabelPositionList: localized for
        /// points and polygons, and the enum name for lines. It is passed as-is to
        /// SetLabelPlacement.
        /// </summary>
        public String SelectedLabelPosition
        {
            get
            {
                return _selectedLabelPosition;
            }
            set
            {
                _selectedLabelPosition = value;
                OnPropertyChanged(SELECTEDLABELPOSITION);
            }
        }

        private string _labelOffsetLabel = null;
        public string LabelOffsetLabel
        {
            get
            {
                if (_labelOffsetLabel == null)
                {
                    _labelOffsetLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.LabelOffsetLabel;
                }
                return _labelOffsetLabel;
            }
            set
            {
                if (_labelOffsetLabel != value)
                {
                    _labelOffsetLabel = value;
                    OnPropertyChanged(LABELOFFSETLABEL);
                }
            }
        }

        private List<String> _labelOffsetList = new List<string>();
        public List<String> LabelOffsetList
        {
            get
            {
                return _labelOffsetList;
            }
            set
            {
                _labelOffsetList = value;
                OnPropertyChanged(LABELOFFSETLIST);
            }
        }

        private String _selectedLabelOffset;
        public String SelectedLabelOffset
        {
            get
            {
                return _selectedLabelOffset;
            }
            set
            {
                if (_selectedLabelOffset != value)
                {
                    _selectedLabelOffset = value;
                    OnPropertyChanged(SELECTEDLABELOFFSET);
                }
            }
        }

        private bool _labelEnabled = true;
        /// <summary>
        /// Switched by the Category getter: false for ArcGIS Server layers and true otherwise.
        /// </summary>
        public bool LabelEnabled
        {
            get
            {
                return _labelEnabled;
            }
            set
            {
                _labelEnabled = value;
                OnPropertyChanged(LABELENABLED);
            }
        }

        private double _transparency = 0;
        public double Transparency
        {
            get
            {
                return _transparency;
            }
            set
            {
                _transparency = value;
                OnPropertyChanged(TRANSPARENCY);
            }
        }

        private string _transparencyLabel = null;
        public string TransparencyLabel
        {
            get
            {
                if (_transparencyLabel == null)
                {
                    _transparencyLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.TransparencyLabel;
                }
                return _transparencyLabel;
            }
            set
            {
                _transparencyLabel = value;
                OnPropertyChanged(TRANSPARENCYLABEL);
            }
        }

        private string _intervalLabel = "Interval";
        public string IntervalLabel
        {
            get
            {
                return _intervalLabel;
            }
            set
            {
                _intervalLabel = value;
                OnPropertyChanged(INTERVALLABEL);
            }
        }

        private IList<String> _unitList = new List<string>();
        /// <summary>
        /// Backed by _unitNames; the _unitList field is not read. The getter rebuilds the mapping
        /// while the name list is empty, and assigning replaces the list of names.
        /// </summary>
        public List<String> UnitList
        {
            get
            {
                if (_unitNames.Count == 0)
                {
                    CreateUnitsMapping();
                }
                return _unitNames;
            }
            set
            {
                _unitNames = value;
                OnPropertyChanged(UNITS);
            }
        }

        private bool _isNetwork = true;
        /// <summary>
        /// Written by the Category getter, by SetTypeCallBack and by SetupCurrentLayer; within a
        /// load, SetupCurrentLayer writes it last.
        /// </summary>
        public bool IsNetwork
        {
            get
            {
                return _isNetwork;
            }
            set
            {
                _isNetwork = value;
                OnPropertyChanged(ISNETWORK);
            }
        }

        private bool _hasSymbol = false;
        public bool HasSymbol
        {
            get
            {
                return _hasSymbol;
            }
            set
            {
                _hasSymbol = value;
                OnPropertyChanged(HASSYMBOL);
            }
        }

        private bool _hasSymbolColor = false;
        public bool HasSymbolColor
        {
            get
            {
                return _hasSymbolColor;
            }
            set
            {
                _hasSymbolColor = value;
                OnPropertyChanged(HASSYMBOLCOLOR);
            }
        }

        private bool _hasSymbolOutlineColor = false;
        public bool HasSymbolOutlineColor
        {
            get
            {
                return _hasSymbolOutlineColor;
            }
            set
            {
                _hasSymbolOutlineColor = value;
                OnPropertyChanged(HASSYMBOLOUTLINECOLOR);
            }
        }

        private double _interval = 0.0;      
        /// <summary>
        /// Stores the interval and rebuilds IntervalUnit from SelectedUnit and the new number. For
        /// example, 250 with "m" gives a UnitValue of 250 in METER. SelectedUnit must be one of the
        /// four mapped names.
        /// </summary>
        public double Interval
        {
            get
            {
                return _interval;
            }
            set
            {
                if (_interval != value)
                {
                    _interval = value;

                    IntervalUnit = new UnitValue(_nameToUnit[SelectedUnit],Interval);
                    
                    OnPropertyChanged(INTERVAL);
                }
            }
        }

        private string _selectedUnit = null;
        /// <summary>
        /// The first read defaults to UnitList[0], which is "ft". Changing the unit passes the
        /// current interval through Units.Convert from the old unit to the new one.
        /// _ignoreIntervalUnitUpdate keeps the IntervalUnit change caused by that conversion from
        /// being notified and pushed to the set.
        /// </summary>
        public string SelectedUnit
        {
            get
            {
                if (_selectedUnit == null)
                {
                    _selectedUnit = UnitList[0];
                }
                return _selectedUnit;
            }
            set
            {
                String old = _selectedUnit;
                if (old != value)
                {
                    _selectedUnit = value;
                    _ignoreIntervalUnitUpdate = true;

                    Interval = Units.Convert(_interval, _nameToUnit[old], _nameToUnit[value]);
                    OnPropertyChanged(SELECTEDUNIT);
                }
                    
            }
        }

        private UnitValue _intervalUnit = null;
        
        private bool _ignoreIntervalUnitUpdate = false;

        /// <summary>
        /// Raises INTERVALUNIT, which SetCommonProperty writes to the selected WrapperSet. The one
        /// exception is a change right after a unit switch, which clears the flag instead of
        /// notifying.
        /// </summary>
        public UnitValue IntervalUnit
        {
            get
            {
                return _intervalUnit;
            }
            set
            {
                if (_intervalUnit != value)
                {
                    _intervalUnit = value;
                    
                    if (!_ignoreIntervalUnitUpdate)
                    {
                        OnPropertyChanged(INTERVALUNIT);
                    }
                    else
                    {
                        _ignoreIntervalUnitUpdate = false;
                    }
                }
            }
        }

         private bool _isLayer = true;
         /// <summary>
         /// True when the panel shows a whole layer and false for a legend sub-entry. GetHasSymbol,
         /// CanLabel, GetProperty and SetProperty branch on it, so it must be set before they run.
         /// </summary>
         public bool IsLayer
         {
             get
             {
                 return _isLayer;
             }
             set
             {
                 if (_isLayer != value)
                 {
                     _isLayer = value;
                     OnPropertyChanged(ISLAYER);
                 }
             }
         }

         private bool _showSymbol = true;
         public bool ShowSymbol
         {
             get 
             {
                 return _showSymbol;
             }
             set
             {
                 _showSymbol = value;
                 OnPropertyChanged(SHOWSYMBOL);
             }
         }  

        #endregion  

        #region Manageable properties

        /// <summary>
        /// Hands one property of one layer to an outside callback. Only names registered in
        /// _manageableProperties are accepted, and a null name or callback throws. A new
        /// registration replaces any earlier one for that layer. With managed true the panel keeps
        /// reading and writing the map; with false it takes the value from the callback and stops
        /// writing. The current value is pulled at once.
        /// </summary>
        public void SetPropertyManaged(String layerName,String propertyName,bool managed, GetPropertyCallBack callback)
        {
            if (propertyName != null && callback != null && _manageableProperties.ContainsKey(propertyName))
            {
                Dictionary<String, KeyValuePair<GetPropertyCallBack, bool>> dic = new Dictionary<string, KeyValuePair<GetPropertyCallBack, bool>>();

                dic[propertyName] = new KeyValuePair<GetPropertyCallBack, bool>(callback, managed);

                _manageableLayerProperties[layerName] = dic;

                SetUserPropertyValue(layerName, propertyName);
            }
            else
            {
                // The message names the rejected property; a null callback with a valid name also
                // lands here.
                throw new Exception("Property named " + propertyName + " cannot be managed");
            }
        }
       
        /// <summary>
        /// Defaults to true: a property counts as handled by the panel unless the layer has a
        /// registration for it, in which case the stored managed flag decides. For example, after
        /// SetPropertyManaged("Roads", LAYERMAPTIPVISIBLE, false, cb), IsManaged("Roads",
        /// LAYERMAPTIPVISIBLE) is false while other layers stay true.
        /// </summary>
        private bool IsManaged(string layerName,string propertyName)
        {
            bool ok = true;

            if (layerName != null && propertyName != null)
            {
                if (_manageableProperties.ContainsKey(propertyName))
                {
                    if (_manageableLayerProperties.ContainsKey(layerName))
                    {
                        Dictionary<String, KeyValuePair<GetPropertyCallBack, bool>> dic = _manageableLayerProperties[layerName];

                        if (dic.Count > 0)
                        {
                            if (dic.ContainsKey(propertyName))
                            {
                                ok = dic[propertyName].Value;
                            }
                        }
                    }
                }
            }
            return ok;
        }


        /// <summary>
        /// Follows the same lookup path as IsManaged but invokes the stored callback with the layer
        /// name. Returns null when nothing is registered.
        /// </summary>
        object RunGetCallBack(string layerName,string propertyName)
        {
            object result = null;

            if (layerName != null && propertyName != null)
            {
                if (_manageableProperties.ContainsKey(propertyName))
                {
                    if (_manageableLayerProperties.ContainsKey(layerName))
                    {
                        Dictionary<String, KeyValuePair<GetPropertyCallBack, bool>> dic = _manageableLayerProperties[layerName];

                        if (dic.Count > 0)
                        {
                            if (dic.ContainsKey(propertyName))
                            {
                                GetPropertyCallBack cback = dic[propertyName].Key;
                                result = cback(layerName);                               
                            }
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Property names that may be managed externally, filled by CreateManageablelist.
        /// </summary>
        private Dictionary<String, bool> _manageableProperties = new Dictionary<string, bool>();
        /// <summary>
        /// Maps each layer name to its property name, and each property name to its callback and
        /// managed flag.
        /// </summary>
        private Dictionary<String, Dictionary<String, KeyValuePair<GetPropertyCallBack, bool>>> _manageableLayerProperties = new Dictionary<string, Dictionary<string, KeyValuePair<GetPropertyCallBack, bool>>>();

        /// <summary>
        /// Detaches the event handlers so the map control no longer calls into this view model.
        /// </summary>
        public override void Dispose()
        {            
            UnSubscribeToChanges();
        }

        /// <summary>
        /// Copies alpha, red, green and blue unchanged. For example, a media colour with A=255,
        /// R=255, G=0 and B=0 becomes Color.FromArgb(255, 255, 0, 0).
        /// </summary>
        public static Color GetColor(System.Windows.Media.Color mediaColor)
        {
            Color color = Color.FromArgb((int)mediaColor.A, (int)mediaColor.R, (int)mediaColor.G, (int)mediaColor.B);
            return color;
        }

        /// <summary>
        /// Inverse of GetColor, component by component.
        /// </summary>
        public static System.Windows.Media.Color GetMediaColor(Color color)
        {
            System.Windows.Media.Color mediaColor = System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
            return mediaColor;
        }

        /// <summary>
        /// True until a SetupCurrentLayer run reaches its end; while it is set,
        /// MapLayerViewModel_PropertyChanged ignores all notifications.
        /// </summary>
        private bool _setup = true;

        #region private classes

        /// <summary>
        /// Snapshot of what the panel currently displays. SetupCurrentLayer uses it to skip
        /// reloading when a notification leads back to the same layer and legend entry.
        /// </summary>
        public class DisplayedLayer
        {
             object _theLayer;
             string _theLayerName;             
             bool _theIsLegend;
             private string _theLegendLabel;
             private bool _theIsCluster;

            public DisplayedLayer(object layer, string layerName, bool isLegend)
            {
                Layer = layer;
                LayerName = layerName;
                IsLegend = isLegend;
            }

            /// <summary>
            /// Constructor used by SetupCurrentLayer; the three-argument constructor leaves
            /// LegendLabel null and IsCluster false.
            /// </summary>
            public DisplayedLayer(object layer, string layerName,string legendLabel ,bool isLegend,bool isCluster)
            {
                Layer = layer;
                LayerName = layerName;
                IsLegend = isLegend;
                LegendLabel = legendLabel;
                IsLegend = isLegend;
                IsCluster = isCluster;
            }

            public string LegendLabel
            {
                get
                {
                    return _theLegendLabel;
                }
                set
                {
                    _theLegendLabel = value;
                }
            }

            public bool IsCluster
            {
                get
                {
                    return _theIsCluster;
                }
                set
                {
                    _theIsCluster = value;
                }
            }

            public string LayerName
            {
                get
                {
                    return _theLayerName;
                }
                set
                {
                    _theLayerName = value;
                }
            }

            public bool IsLegend
            {
                get
                {
                    return _theIsLegend;
                }
                set
                {
                    _theIsLegend = value;
                }
            }

            /// <summary>
            /// Kept in the snapshot but not compared by IsEqual.
            /// </summary>
            object Layer
            {
                get
                {
                    return _theLayer;
                }
                set
                {
                    _theLayer = value;
                }
            }

            /// <summary>
            /// False for null. Otherwise the snapshots are equal when name, legend flag, legend
            /// label and cluster flag all match, so two different layer objects with the same name
            /// compare equal.
            /// </summary>
            public bool IsEqual(DisplayedLayer displayedLayer)
            {
                bool isEqual = false;
                if (displayedLayer != null)
                {
                    isEqual = LayerName == displayedLayer.LayerName && IsLegend == displayedLayer.IsLegend && LegendLabel == displayedLayer.LegendLabel && IsCluster == displayedLayer.IsCluster;
                }
                return isEqual;
            }
        }
        #endregion

        /// <summary>
        /// Last snapshot loaded. It is null until the first load, so the first SetupCurrentLayer
        /// run does not return early.
        /// </summary>
        private DisplayedLayer _displayedLayer;
        private string _layerName;
        /// <summary>
        /// Written together with _layerName by SetCurrentLayer, and alone by SubscribeToChanges.
        /// Almost every map call in this class targets it.
        /// </summary>
        private object _layer;
        /// <summary>
        /// Label of the selected legend entry, refreshed by IsLegendItem.
        /// </summary>
        private string _legendLabel;
        /// <summary>
        /// Re-entry guard for the LABELVISIBLE branch of SetCommonProperty.
        /// </summary>
        private bool _ignoreGroupPropertyChanged = false;
    }
}
