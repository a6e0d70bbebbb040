using System;
using System.Collections.Generic;

internal unsafe partial class CWellLayer
{
    /// <summary>
    /// LayerName and BasemapLayerName are static, so every instance shares them; each constructor
    /// call resets them to fixed values before InitializeCallBacks uses LayerName.
    /// </summary>
    public static string LayerName = null;
    public static string BasemapLayerName = null;
    public static int LegendSymbolSizeinPixel = 64; // 128 Not required to be so big. We don't want huge symbols.
    private CGisView* m_GisView;
    private int _index;
    private Velroren.Production.Gis.Data.WrapperSet m_WrapperSet = null;
    private int m_bConvertAnnoFile = 0;
        private bool m_bSelectionEnabled;
    private Dictionary<string, Object> m_SymbolsCache = null;
    private Dictionary<string, Object> m_SymbolsCacheSelected = null;
    public Velroren.Production.Gis.Renderer.ClusterRenderer m_ClusterRenderer;
    public Velroren.Production.Gis.Renderer.PointLabelRenderer m_LabelRenderer;
    public Velroren.Production.Gis.Toc.LegendItemCollection m_Legend;
    public List<Velroren.Production.Gis.Toc.LegendItem> m_LegendItems = null;

    public bool m_bFirstWellWithBadCoordinates = false;     // for #ESAP-320
    private eDrawSymbolType m_eDrawSymbolType = eDrawSymbolType.eBitmap;
    public enum eDrawSymbolType
    {
        eBitmap,
        eWpfTemplate
    }

    // Constructor
    public CWellLayer(CGisView* view)
    {
        m_GisView = view;
        LayerName = "Feature";
        BasemapLayerName = "Places";
        m_bSelectionEnabled = false;
        _index = 0;
        m_WrapperSet = null;
        m_bConvertAnnoFile = 0;
        m_SymbolsCache = new Dictionary<string, object>();
        m_SymbolsCacheSelected = new Dictionary<string, object>();
        m_Legend = new Velroren.Production.Gis.Toc.LegendItemCollection();
        m_ClusterRenderer = null;
        m_LegendItems = null;
        m_LabelRenderer = null;
        // Must run last: InitializeCallBacks replaces m_WrapperSet and sets the renderers,
        // overwriting the nulls assigned above.
        this.InitializeCallBacks();
    }
    // Re Initialize the cached symbol
    public void ReInitialize()
    {
        // New dictionaries are assigned rather than cleared, so any caller still holding the old
        // instances keeps the old symbols.
        m_SymbolsCache = new Dictionary<string, object>();
        m_SymbolsCacheSelected = new Dictionary<string, object>();
    }

    // Unhook the events for the Wrapper Set, used during close
    public void FinalEventUnhook()
    {
        // Throws if m_WrapperSet is null. The handler must be the same method that
        // InitializeCallBacks subscribed, or the removal does nothing.
        m_WrapperSet.OnRendererChanged -= new EventHandler<Velroren.Production.Gis.Renderer.RendererEventArgs>(OnRendererChanged);
    }

    // Clusetring enable for wells. This is enabled only if the number of 
    // wells > Threshold
    // Threshold can be set in preferences
    unsafe public bool FastSymbol
    {
        get
        {
            bool bResult = ((CMap*)CMap.GetMapPtr())->m_bEnableFastClustringSymbol != 0;
            return bResult;
        }
    }
    unsafe public bool FastLabels
    {
        get
        {
            bool bResult = ((CMap*)CMap.GetMapPtr())->NameFlag != 0;
            return bResult;
        }
    }

    unsafe public int FastCount
    {
        get
        {
            return ((CMap*)CMap.GetMapPtr())->FastCount;
        }
    }

    unsafe public int WellCount
    {
        get
        {
            // Counts visible items of the list chosen by Completions(true), the same list the
            // record enumeration walks.
            return CCompletionItems.GetVisibleCount(Completions(true));
        }
    }


    public bool EnableSelect
    {
        get { return m_bSelectionEnabled; }
        set { m_bSelectionEnabled = value; }
    }

    public void SetClusterRenderer()
    {
        Velroren.Production.Gis.Symbol.PointSymbol symbol = new Velroren.Production.Gis.Symbol.PointSymbol();

        // Create a new cluster renderer for the way the cluster symbol will be drawn
        symbol.Type = Velroren.Production.Gis.Data.PointSymbolType.Shape;
        symbol.Size = 24;
        symbol.Color = System.Drawing.Color.Beige;
        symbol.Transparency = 50; // See through
        m_ClusterRenderer = new Velroren.Production.Gis.Renderer.ClusterRenderer();
        m_ClusterRenderer.DefaultSymbol = symbol;
        // Set the cluster symbol
        m_ClusterRenderer.Symbol = symbol;
        // Clusters start at the single-symbol size of 24 pixels and grow to at most 64.
        m_ClusterRenderer.Minsize = symbol.Size;
        m_ClusterRenderer.Maxsize = 64; // Never makes sense to go above the default max
        m_ClusterRenderer.Label = true;

        // Runs before the renderer is attached, so MinCount is set before the wrapper set first
        // uses it. The label renderer is still null on the first call from InitializeCallBacks, so
        // only the cluster renderer is configured then.
        SetMinMaxForPerformance();

        // Add the renderer to this data set
        m_WrapperSet.SymbolRenderer = m_ClusterRenderer;
    }

    public eDrawSymbolType DrawSymbolType
    {
        get { return m_eDrawSymbolType; }
        set { m_eDrawSymbolType = value; }
    }
    
    public int ConvertAnnoFiles
    {
        get { return m_bConvertAnnoFile; }
        set { m_bConvertAnnoFile = value; }
    }
    
    unsafe public int IsLatLong
    {	// determine if well surface coordinates are lat/long or project
        get { return CEntities.GetEntities()->m_CrsMgr.IsGISLatLongAvailable() ? 1 : 0; }
    }
    public Velroren.Production.Gis.Data.WrapperSet wrapperSet
    {
        get
        {
            return m_WrapperSet;
        }
        set
        {
            m_WrapperSet = value;
        }
    }

    public void InitializeCallBacks()
    {
        // Initialize callbacks - Create a WrapperSet
        m_WrapperSet = new Velroren.Production.Gis.Data.WrapperSet(this, LayerName);
        m_WrapperSet.Id = LayerName;
        
        Velroren.Production.Gis.Data.CoordinateSystem sys;
        
        // WGS84 is used only when the CRS manager reports lat/long for the GIS. Otherwise
        // coordinates are treated as screen space.
        if (IsLatLong == 1)	// WGS84
        {
            sys = Velroren.Production.Gis.Data.CoordinateSystem.GetWgs84();
        }
        else
        {
            sys = Velroren.Production.Gis.Data.CoordinateSystem.GetScreen();
        }

        m_WrapperSet.Crs = sys;
        // The wrapper set pulls records, fields, shapes and legend through these delegates, so
        // each callback must accept any record ID that NextRecordCallBack returns.
        m_WrapperSet.ShapeFactory = new Velroren.Production.Gis.Data.ShapeFactoryCallBack(this.WrapperSetShapeFactory);
        m_WrapperSet.RendererDrawCallBack = new Velroren.Production.Gis.Data.RendererDrawCallBack(this.RendererDrawCallBack);
        m_WrapperSet.NextRecordCallBack = new Velroren.Production.Gis.Data.NextRecordCallBack(this.NextRecordCallBack);
        m_WrapperSet.FieldsFactory = new Velroren.Production.Gis.Data.GetFieldsCallBack(this.GetFieldsCallBack);
        m_WrapperSet.FieldValueFactory = new Velroren.Production.Gis.Data.GetFieldValueCallBack(this.GetFieldValueCallBack);
        m_WrapperSet.LegendFactory = new Velroren.Production.Gis.Data.GetLegendCallBack(this.GetLegendCallBack);
        m_WrapperSet.OnRendererChanged += new EventHandler<Velroren.Production.Gis.Renderer.RendererEventArgs>(OnRendererChanged);

        // Order matters: SetClusterRenderer writes m_WrapperSet.SymbolRenderer, and
        // SetLabelRenderer comes after it so that SetMinMaxForPerformance can see both renderers.
        AssignLabelProperties(); // Assign the label properties
        SetClusterRenderer(); // Set renderer for clustering support of Big Data
        SetLabelRenderer();	// set custom renderer for well names in addition to clustering of Big Data
    }

    // Get the Well item based on the record ID
    unsafe public CCompletionItem* GetCompletionItem(string recordID, bool flag)
    {
        // Convert.ToInt32 throws on a non-numeric ID. An out-of-range index returns null instead
        // of throwing.
        int nRecord = Convert.ToInt32(recordID);
        CCompletionItem* pCompletionItem = null;
        if (nRecord >= 0 && nRecord < Completions(flag)->nItems)
        {
            pCompletionItem = Completions(flag)->ppItems[nRecord];
        }
        return pCompletionItem;
    }
    // Calls the API to get the list of completions
    unsafe public CCompletionItems* Completions(bool flag)
    {
        // The flag selects between the two lists, and CriteriaFiltered inverts the choice. With
        // true, the filtered list is returned only when criteria filtering is on; with false, the
        // opposite list is returned.
        int nCriteriaFiltered = ((CMap*)CMap.GetMap())->CriteriaFiltered;
        if (true == flag)
        {
            if (0 != nCriteriaFiltered)
            {
                return CEntities.GetEntities()->Filtered_Completions;
            }
            else
            {
                return CEntities.GetEntities()->Completions;
            }
        }
        else
        {
            if (0 == nCriteriaFiltered)
            {
                return CEntities.GetEntities()->Filtered_Completions;
            }
            else
            {
                return CEntities.GetEntities()->Completions;
            }
        }
    }


    // sets min and max values for clustering and label rendering
    // min and max are different when FastSymbol flag is FALSE, i.e. clustering needs to be turned off and Name Flag is FALSE
    unsafe public void SetMinMaxForPerformance()
    {
        //Following condition is added to check FastSymbol flag is TRUE
        if (null != m_ClusterRenderer)
        {
            int nMinCount = 0;
            // Clustering begins at FastCount wells. When fast clustering is off or FastCount is
            // negative, the threshold is one more than the visible count, so it is never reached.
            // For example, with 500 visible wells the threshold is 501.
            if(0 != ((CMap*)CMap.GetMapPtr())->m_bEnableFastClustringSymbol && ((CMap*)CMap.GetMapPtr())->FastCount >= 0)
                nMinCount = ((CMap*)CMap.GetMapPtr())->FastCount;
            else
                nMinCount = WellCount + 1;
            m_ClusterRenderer.MinCount = nMinCount;
        }

        if (null != m_LabelRenderer)
        {
            if (0 != ((CMap*)CMap.GetMapPtr())->NameFlag)
                m_LabelRenderer.LabelCount = ((CMap*)CMap.GetMapPtr())->FastCount;
            else
                m_LabelRenderer.LabelCount = 10 * 1000 * 1000;  //Ten million wells are allowed to have wellnames
        }
    }

    // Handle when the File -> Preferences -> WellName is clicked
    unsafe public void ShowHideWellnames()
    {
        m_WrapperSet.LabelDisplayed = (m_GisView->m_bShowWellNames != 0);
    }
    // Next record call back
    unsafe public string NextRecordCallBack(object dataSet, bool reset)
    {
        string recordId = null;
        // The wrapper set walks records as reset, then next, next and so on. _index is shared
        // state, so only one enumeration can run at a time.
        if (true == reset)
        {
            _index = 0;
        }
        else
        {
            _index += 1;
        }
        int i = _index;
        // Returning null ends the enumeration. Record IDs are always list indexes in decimal
        // string form, which GetCompletionItem parses back.
        if (i < Completions(true)->nItems)
        {
            recordId = i.ToString();
        }
        return recordId;
    }

    // Return the fields for a given well - total of 3 fields main + 2 header fields
    unsafe public List<Velroren.Production.Gis.Data.IField> GetFieldsCallBack(string recordId)
    {
        // The three field names here must match the names tested in GetFieldValueCallBack. The
        // record ID is ignored because every well has the same fields.
        List<Velroren.Production.Gis.Data.IField> listFields = null;
        Velroren.Production.Gis.Data.Field field = new Velroren.Production.Gis.Data.Field();
        field.Name = "Wellname0";
        field.Type = Velroren.Production.Gis.Data.FieldType.String;
        listFields = new List<Velroren.Production.Gis.Data.IField>();
        listFields.Add(field);
        field = new Velroren.Production.Gis.Data.Field();
        field.Name = "Wellname1";
        field.Type = Velroren.Production.Gis.Data.FieldType.String;
        listFields.Add(field);
        field = new Velroren.Production.Gis.Data.Field();
        field.Name = "Wellname2";
        field.Type = Velroren.Production.Gis.Data.FieldType.String;
        listFields.Add(field);
        return listFields;
    }

    // Value of fields for a given record ID
    unsafe public object GetFieldValueCallBack(string recordId, Velroren.Production.Gis.Data.IField field)
    {
        sbyte* fieldValue = null;

        // A null item, from a bad ID, is dereferenced below without a check.
        CCompletionItem* pCItem = GetCompletionItem(recordId, true);
        if (field.Name == "Wellname0")
        {
            fieldValue = pCItem->WellNameForMap(0);
        }
        else if (field.Name == "Wellname1")
        {
            fieldValue = pCItem->WellNameForMap(1);
        }
        else if (field.Name == "Wellname2")
        {
            fieldValue = pCItem->WellNameForMap(2);
        }
        // An unrecognized field name leaves fieldValue null, and it is passed to the string
        // constructor as is.
        return new string(fieldValue);
    }

    // Updates the selection halos after the cluster rendering changes
    unsafe public void OnRendererChanged(object sender, Velroren.Production.Gis.Renderer.RendererEventArgs e)
    {
        //Following condition is added to check FastSymbol flag is TRUE
        if ((0 != m_GisView->m_bEnableFastClustringSymbol) && (e.Renderer.GetType() == typeof(Velroren.Production.Gis.Renderer.ClusterRenderer)))
        {
            Velroren.Production.Gis.Renderer.ClusterRenderer pClusterRenderer = (Velroren.Production.Gis.Renderer.ClusterRenderer)e.Renderer;

            // for blue halo symbol shape
            m_GisView->UpdateShowAllSelectedWellsHalos(pClusterRenderer.IsCluster);

            if (m_GisView->m_bWellSurveysLayerDisplayed != 0)
            {
                // Faded survey halos need updating only when the surveys layer is shown.
                m_GisView->UpdateFadedProjectionHalos(pClusterRenderer.IsCluster);
            }
        }
    }

    // Handle when the TOC Legend item is requested
    public Velroren.Production.Gis.Toc.LegendItemCollection GetLegendCallBack(object dataSet)
    {
        return m_Legend;
    }
}
