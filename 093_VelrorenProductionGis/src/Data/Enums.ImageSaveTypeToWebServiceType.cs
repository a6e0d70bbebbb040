/*
 * Declares the enumerations the map data layer passes around for export formats, layers, labels,
 * symbols, operations, services and units. Many enums list upper-case members first, with implicit
 * values counting up from 0, then alias members that reuse those values through initializers, so
 * an alias and its target are the same value and compare equal. When several names share one
 * value, Enum.ToString and Enum.GetName may return any of them, so code should compare values
 * rather than names, while Enum.Parse accepts every name.
 */
using System.ComponentModel;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Values start at 1, so default(ImageSaveType) and a zero-filled field hold 0, which matches
	/// no member and makes Enum.IsDefined return false.
	/// </summary>
	public enum ImageSaveType
	{
		AI = 1,
		BMP = 2,
		EMF = 3,
		EPS = 4,
		GIF = 5,
		JPEG = 6,
		PDF = 7,
		PNG = 8,
		PS = 9,
		SVG = 10,
		TIFF = 11
	}

	public enum JunctionType
	{
		NODE,
		SOURCE,
		SINK
	}

	/// <summary>
	/// TypeConverterAttribute makes TypeDescriptor-based conversion, such as property grids and
	/// ComponentModel string conversion, use ResourceEnumConverter for this enum instead of the
	/// default EnumConverter.
	/// </summary>
	[TypeConverter(typeof(ResourceEnumConverter))]
	public enum LabelFontStyle
	{
		STANDARD,
		BOLD,
		ITALIC,
		// The names the map control uses for the members above.
		Default = STANDARD,
		/// <summary>
		/// Default, Normal and None all equal STANDARD (0), so a LabelFontStyle left at its default
		/// value already reads as each of them.
		/// </summary>
		Normal = STANDARD,
		None = STANDARD,
		Bold = BOLD,
		Italic = ITALIC
	}

	public enum LabelPropertyType
	{
		SIZE,
		COLOR,
		STYLE,
		NAME,
		HALO,
		HALOSIZE,
		HALOCOLOR
	}

	public enum LabelWeight
	{
		NONE,
		LOW,
		MEDIUM,
		HIGH
	}

	public enum LabelWhat
	{
		ALL,
		VISIBLE,
		SELECTED
	}

	public enum LayerExportType
	{
		SHAPEFILE,
		GOOGLEEARTH
	}

	public enum LayerPropertyType
	{
		VISIBILITY,
		TRANSPARENCY,
		LABELDISPLAYED,
		MINSCALE,
		MAXSCALE,
		// The names the map control uses for the members above.
		Visibility = VISIBILITY,
		Transparency = TRANSPARENCY,
		LabelDisplayed = LABELDISPLAYED,
		/// <summary>
		/// Labelling and LabelDisplayed both equal LABELDISPLAYED (2), so a switch may list only
		/// one of those three names; listing two of them is a duplicate case label and does not
		/// compile.
		/// </summary>
		Labelling = LABELDISPLAYED
	}

	public enum LayerRendererSubType
	{
		PIE,
		BAR,
		STACKED,
		BARREL,
		OTHER
	}

	public enum LayerRendererType
	{
		BASIC,
		BUBBLE,
		CHART,
		UNIQUE,
		GROUP,
		MULTI,
		RASTER,
		OTHER
	}

	public enum LayerSubType
	{
		SHAPERECORDSET,
		NETWORKSET,
		NETWORKSUBSET,
		ANIMATIONSET,
		RASTERSET,
		FEATURESET,
		GRIDSET,
		SERVERSET,
		CACHESET,
		OTHER,
		/// <summary>
		/// ArcGIS through Empty continue the implicit count after OTHER (9) and take 10 to 15; the
		/// aliases below point back into that range, for example ArcGisServer = 10 and Shape = 0.
		/// </summary>
		ArcGIS,
		ArcGISLocal,
		TileSet,
		ShapeFile,
		NetworkGroup,
		Empty,
		// The names the map control uses for the members above.
		ArcGisServer = ArcGIS,
		Network = NETWORKSET,
		Raster = RASTERSET,
		Shape = SHAPERECORDSET
	}

	public enum LayerType
	{
		CUSTOM,
		VENDOR,
		Off,
		WMS
	}

	public enum LinePlacement
	{
		ABOVEAFTER,
		ABOVEALONG,
		ABOVEBEFORE,
		ABOVEEND,
		ABOVESTART,
		BELOWAFTER,
		BELOWALONG,
		BELOWBEFORE,
		BELOWEND,
		BELOWSTART,
		CENTERAFTER,
		CENTERALONG,
		CENTERBEFORE,
		CENTEREND,
		CENTERSTART,
		// The names the map control uses for the members above.
		Above = ABOVEALONG,
		/// <summary>
		/// Above and AboveAlong both equal ABOVEALONG (1). A member added after this line would
		/// take 2 and collide with ABOVEBEFORE, because an implicit value counts on from the
		/// previous member, aliases included.
		/// </summary>
		AboveAlong = ABOVEALONG
	}

	public enum LineSymbolType
	{
		SOLID,
		DASH,
		DOT,
		GALLERY,
		NETWORK,
		// The names the map control uses for the members above.
		Solid = SOLID
	}

	public enum MapLazyLoadStategy
	{
		NONE,
		PREVIEW,
		BACKGROUND
	}

	public enum MapMouseButtonState
	{
		Released,
		Pressed,
		Unknown
	}

	public enum MapMouseButtonType
	{
		LeftButton,
		MiddleButton,
		RightButton
	}

	public enum MapServerType
	{
		/// <summary>
		/// WMS, RSS and KML here have the same values, 0 to 2, as the same-named members of
		/// MapServiceClass, so an integer cast between the two enums keeps those three; the other
		/// MapServiceClass values have no MapServerType member.
		/// </summary>
		WMS,
		RSS,
		KML
	}

	public enum MapServiceClass
	{
		WMS,
		RSS,
		KML,
		SERVER,
		SERVICE,
		ARCIMS,
		LAYER,
		FILE,
		UNKNOWN,
		ArcGIS,
		Geocode,
		LocalTile,
		OpenCustomized,
		Tile
	}

	public enum MapServiceFamily
	{
		OGC,
		ESRI,
		BING,
		OPENSTREET,
		UNKNOWN,
		Street,
		Geology,
		Astrophysic,
		Agsi
	}

	public enum MapServiceType
	{
		TILES,
		DYNAMIC,
		AERIAL,
		AERIALWITHLABELS,
		ROAD,
		UNKNOWN,
		LocalTile,
		MapServer,
		Rest
	}

	public enum MapSubType
	{
		STANDARD,
		DYNAMIC,
		TWOD,
		THREED,
		OTHER,
		Anchor,
		Branch,
		OverviewMap
	}

	public enum MapType
	{
		MAP,
		OVERVIEWMAP
	}

	public enum MenuActionType
	{
		GETLAYOUT,
		GETMAP,
		SAVEASMAP,
		PRINTMAP,
		CAPTURECLICK,
		GETSELECTION,
		CLICK,
		COPY,
		PASTE,
		CUT,
		DELETE,
		NONE,
		AddPoint,
		Measure,
		Pan,
		Pick,
		Zoom,
		// The names the map control uses for the members above.
		Print = PRINTMAP
	}

	public enum MoveLayerPositionType
	{
		TOP,
		BOTTOM,
		UP,
		DOWN,
		AFTERCUSTOM,
		AFTERCUSTOMNOTVISIBLE,
		BEFORECUSTOM,
		BaseMapTop,
		CustomTop,
		CustomBottom,
		OverGraphic,
		// The names the map control uses for the members above.
		Top = TOP,
		Bottom = BOTTOM,
		Up = UP,
		Down = DOWN,
		/// <summary>
		/// Raise and Lower equal UP (2) and DOWN (3), the same values as Up and Down, so a switch
		/// must not list both Up and Raise.
		/// </summary>
		Raise = UP,
		Lower = DOWN
	}

	public enum MovieFormatType
	{
		AVI
	}

	public enum OperationInfoType
	{
		NAMES,
		VALUES,
		DESCRIPTION,
		// The names the map control uses for the members above.
		InputParameters = NAMES,
		InputValue = VALUES,
		InputDescription = DESCRIPTION
	}

	public enum OperationResultType
	{
		PERFORMED,
		RESULTSAVAILABLE
	}

	public enum OperationSubType
	{
		DEFAULT,
		MOVE,
		DELETE,
		INSERT,
		IDENTIFY,
		HYPERLINK,
		SELECT,
		SINGLESELECT,
		SINGLEIDENTIFY,
		PAN,
		LOCATE,
		UNKNOWN,
		None,
		Add,
		AddVertex,
		CutVertex,
		RemovePoint,
		SelectRemoveVertex,
		CursorPoint,
		Edit,
		Illegal,
		Invert,
		Measure,
		MultiSelect,
		Replace,
		// The names the map control uses for the members above.
		Default = DEFAULT,
		Select = SELECT,
		SingleSelect = SINGLESELECT
	}

	public enum OperationType
	{
		/// <summary>
		/// Members take implicit values from 0 in declaration order. Pan is 2, which the PAN alias
		/// below reuses, and inserting a member anywhere except the end shifts every later value,
		/// including values stored or passed as integers.
		/// </summary>
		ZoomIn,
		ZoomOut,
		Pan,
		ZoomToActiveLayer,
		FullExtent,
		PreviousExtent,
		NextExtent,
		Select,
		SingleSelect,
		NativeSelect,
		MapClick,
		MeasureArea,
		MeasureLine,
		DrawLine,
		PolygonIntersect,
		CaptureElevation,
		Edit,
		AddData,
		OverviewMap,
		Magnifier,
		Print,
		ClearGraphics,
		ZoomToSelected,
		ClearSelected,
		ZoomInFixed,
		ZoomOutFixed,
		Back,
		Forward,
		Delete,
		Query,
		Identify,
		Insert,
		Locate,
		Default,
		Unknown,
		AddFeature,
		RemoveFeature,
		Remove,
		AddVertex,
		EditorModeAddPoint,
		EditorModeRemovePoint,
		EditorModeVertex,
		EditGeneric,
		AntGeneric,
		CreateConnector,
		Custom,
		DeleteLayer,
		SelectFeature,
		UnselectFeature,
		UnselectAllFeature,
		ChangeFeatureSelectState,
		SelectShape,
		MatchShapeExtent,
		IdentifyTool,
		MeasureTool,
		MultiSelectTool,
		Illegal,
		CONTAIN_SELECT,
		INTERSECTION_SELECT,
		TOUCHES_SELECT,
		EDIT_MOVE_VERTEX,
		EDIT_VERTEX_ADDDELETE,
		INSERT_STROKE,
		MEASURE_LENGTH,
		// The names the map control uses for the members above.
		PAN = Pan
	}

	public enum PointLocatorPlacement
	{
		TOPLEFT,
		TOPRIGHT,
		BOTTOMLEFT,
		BOTTOMRIGHT,
		MIDDLE,
		RATIOTOPLEFT,
		RATIOBOTTOMRIGHT,
		// The names the map control uses for the members above.
		TopLeft = TOPLEFT,
		TopRight = TOPRIGHT,
		BottomLeft = BOTTOMLEFT,
		BottomRight = BOTTOMRIGHT,
		PercentTopLeft = RATIOTOPLEFT,
		PercentBottomRight = RATIOBOTTOMRIGHT
	}

	[TypeConverter(typeof(ResourceEnumConverter))]
	public enum PointPlacement
	{
		UPPERCENTER,
		UPPERLEFT,
		UPPERRIGHT,
		LOWERCENTER,
		LOWERLEFT,
		LOWERRIGHT,
		CENTERLEFT,
		CENTERRIGHT,
		CENTER,
		UNKNOWN,
		// The names the map control uses for the members above.
		Top = UPPERCENTER,
		TopCenter = UPPERCENTER,
		TopLeft = UPPERLEFT,
		TopRight = UPPERRIGHT,
		Bottom = LOWERCENTER,
		BottomCenter = LOWERCENTER,
		BottomLeft = LOWERLEFT,
		BottomRight = LOWERRIGHT,
		Left = CENTERLEFT,
		CenterLeft = CENTERLEFT,
		Right = CENTERRIGHT,
		CenterRight = CENTERRIGHT,
		/// <summary>
		/// Center is the last alias, at CENTER (8); a member appended after it would get 9 and
		/// become equal to UNKNOWN.
		/// </summary>
		Center = CENTER
	}

	public enum PointSymbolType
	{
		CIRCLE,
		SQUARE,
		DIAMOND,
		CUSTOM,
		GALLERY,
		// The names the map control uses for the members above.
		Circle = CIRCLE,
		Custom = CUSTOM
	}

	public enum PointType
	{
		FIRST,
		VERTEX,
		STANDARD,
		LAST,
		UNKNOWN,
		Node,
		// The names the map control uses for the members above.
		Begin = FIRST,
		/// <summary>
		/// The lower-case aliases start, end, intermediate, regular and invalid let case-sensitive
		/// Enum.Parse accept those spellings; End and end are distinct names for the same value,
		/// LAST (3).
		/// </summary>
		start = FIRST,
		End = LAST,
		end = LAST,
		Vertex = VERTEX,
		intermediate = VERTEX,
		Standard = STANDARD,
		Point = STANDARD,
		regular = STANDARD,
		invalid = UNKNOWN
	}

	public enum PolygonSymbolType
	{
		SOLID,
		DASH,
		DOT
	}

	public enum RasterCreateMethodType
	{
		NATURALNEIGHBOR,
		KERNELDENSITY,
		KRIGEINTERPOLATION,
		SPLINE,
		TREND,
		CONTOUR
	}

	public enum RendererType
	{
		SYMBOL,
		LABEL,
		FLAG,
		SELECTION,
		POINTSYMBOL,
		POINTLABEL,
		POINTSELECTION,
		LINESYMBOL,
		LINELABEL,
		LINESELECTION,
		POLYGONSYMBOL,
		POLYGONLABEL,
		POLYGONSELECTION,
		UNKNOWN,
		/// <summary>
		/// SingleSymbol takes 14 and is a separate value from SYMBOL (0) and its aliases, so a
		/// check for SYMBOL does not match it.
		/// </summary>
		SingleSymbol,
		// The names the map control uses for the members above.
		Symbol = SYMBOL,
		SymbolRenderer = SYMBOL,
		Label = LABEL,
		LabelRenderer = LABEL,
		Selection = SELECTION,
		Unassigned = UNKNOWN
	}

	public enum RotationType
	{
		STATIC,
		FOLLOW,
		FLIP
	}

	public enum SetType
	{
		RECORDSET,
		SHAPERECORDSET,
		NETWORKSET,
		ANIMATIONSET,
		RASTERSET,
		FEATURESET,
		MAPSERVICESET,
		FILESET,
		SPATIALFILESET,
		CUSTOMSET,
		WRAPPERSET,
		OTHER,
		UNKNOWN,
		/// <summary>
		/// AnimatableRasterSet (13) is a distinct member, whereas AnimatableSet below is an alias
		/// of ANIMATIONSET (3).
		/// </summary>
		AnimatableRasterSet,
		// The names the map control uses for the members above.
		ShapeRecordSet = SHAPERECORDSET,
		NetworkSet = NETWORKSET,
		Network = NETWORKSET,
		RasterSet = RASTERSET,
		MapServiceSet = MAPSERVICESET,
		AnimatableSet = ANIMATIONSET
	}

	public enum ShapeType
	{
		UNKNOWN,
		POINT,
		POINT2D,
		POINT3D,
		LINE,
		LINE2D,
		LINE3D,
		POLYLINE,
		POLYLINE2D,
		POLYLINE3D,
		POLYGON,
		POLYGON2D,
		POLYGON3D,
		EXTENT,
		RASTER,
		NETWORK,
		POLYGONHULL,
		MULTIPOINT,
		ARC,
		POINTZ,
		POINTM,
		POLYLINEZ,
		POLYLINEM,
		POLYGONZ,
		POLYGONM,
		ARCZ,
		ARCM,
		MultiLine,
		MultiPolygon,
		Font,
		// The names the map control uses for the members above.
		Point = POINT,
		MultiPoint = MULTIPOINT,
		Line = LINE,
		Polyline = POLYLINE,
		Polygon = POLYGON,
		Extent = EXTENT,
		Undefined = UNKNOWN,
		Unknown = UNKNOWN,
		Unrecognized = UNKNOWN,
		None = UNKNOWN,
		Null = UNKNOWN,
		Any = UNKNOWN,
		/// <summary>
		/// Eight names, Undefined through Empty, all equal UNKNOWN (0), the enum's default; a
		/// member added after Empty would get 1 and equal POINT.
		/// </summary>
		Empty = UNKNOWN
	}

	public enum SizeModeType
	{
		SYMBOL,
		FIELDVALUE,
		FIELDRATIO,
		SUM
	}

	public enum SpatialFileType
	{
		SHAPEFILE,
		KML,
		KMZ,
		GEOTIFF,
		ESRIGRID,
		UNKNOWN,
		OTHER
	}

	public enum StorageType
	{
		UNDEFINED,
		MEMORY,
		DISK,
		SERVER
	}

	public enum SymbolPropertyType
	{
		SIZE,
		COLOR,
		MINSIZE,
		MAXSIZE,
		OUTLINESIZE,
		OUTLINE,
		OUTLINECOLOR,
		HALOSIZE,
		HALO,
		HALOCOLOR,
		TRANSPARENCY,
		FONTNAME,
		FONTSTYLE,
		TEXT
	}

	[TypeConverter(typeof(ResourceEnumConverter))]
	public enum Unit
	{
		METER,
		CENTIMETER,
		DECIMETER,
		MILLIMETER,
		FOOT,
		MILE,
		KILOMETER,
		YARD,
		DEGREE,
		GRAD,
		RADIAN,
		INCH,
		CARTESIAN,
		UNKNOWN,
		NauticalMile,
		ScreenPoint,
		// The names the map control uses for the members above.
		Meter = METER,
		Meters = METER,
		Centimeter = CENTIMETER,
		Decimeter = DECIMETER,
		Millimeter = MILLIMETER,
		Feet = FOOT,
		Mile = MILE,
		Kilometer = KILOMETER,
		Kilometers = KILOMETER,
		KM = KILOMETER,
		Yard = YARD,
		Inches = INCH,
		Degree = DEGREE,
		/// <summary>
		/// LatLon equals DEGREE (8), so a LatLon unit is stored and compared as degrees.
		/// </summary>
		LatLon = DEGREE
	}

	public enum WebServiceFeature
	{
		gtopo30,
		srtm3,
		astergdem,
		GeoName
	}

	public enum WebServiceType
	{
		GEONAMES
	}
}
