using System.ComponentModel;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Numbered from 1, so a default of 0 is not a valid format.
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

	[TypeConverter(typeof(ResourceEnumConverter))]
	public enum LabelFontStyle
	{
		STANDARD,
		BOLD,
		ITALIC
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
		MAXSCALE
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
		OTHER
	}

	public enum LayerType
	{
		CUSTOM,
		VENDOR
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
		CENTERSTART
	}

	public enum LineSymbolType
	{
		SOLID,
		DASH,
		DOT,
		GALLERY,
		NETWORK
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
		UNKNOWN
	}

	public enum MapServiceFamily
	{
		OGC,
		ESRI,
		BING,
		OPENSTREET,
		UNKNOWN
	}

	public enum MapServiceType
	{
		TILES,
		DYNAMIC,
		AERIAL,
		AERIALWITHLABELS,
		ROAD,
		UNKNOWN
	}

	public enum MapSubType
	{
		STANDARD,
		DYNAMIC,
		TWOD,
		THREED,
		OTHER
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
		NONE
	}

	public enum MoveLayerPositionType
	{
		TOP,
		BOTTOM,
		UP,
		DOWN,
		AFTERCUSTOM,
		AFTERCUSTOMNOTVISIBLE,
		BEFORECUSTOM
	}

	public enum MovieFormatType
	{
		AVI
	}

	public enum OperationInfoType
	{
		NAMES,
		VALUES,
		DESCRIPTION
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
		UNKNOWN
	}

	public enum OperationType
	{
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
		Unknown
	}

	public enum PointLocatorPlacement
	{
		TOPLEFT,
		TOPRIGHT,
		BOTTOMLEFT,
		BOTTOMRIGHT,
		MIDDLE,
		RATIOTOPLEFT,
		RATIOBOTTOMRIGHT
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
		UNKNOWN
	}

	public enum PointSymbolType
	{
		CIRCLE,
		SQUARE,
		DIAMOND,
		CUSTOM,
		GALLERY
	}

	public enum PointType
	{
		FIRST,
		VERTEX,
		STANDARD,
		LAST,
		UNKNOWN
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
		UNKNOWN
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
		UNKNOWN
	}

	/// <summary>
	/// Members are numbered by position, so new ones go at the end to keep stored values intact.
	/// </summary>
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
		ARC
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
		UNKNOWN
	}

	public enum WebServiceFeature
	{
		gtopo30,
		srtm3,
		astergdem
	}

	public enum WebServiceType
	{
		GEONAMES
	}
}
