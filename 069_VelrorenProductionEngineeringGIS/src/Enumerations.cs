/*
 * Enumerations for label font styles, layer kinds, map service class, family and type, point
 * roles, property mappings, set kinds, shape kinds, storage and units. Every member has an
 * explicit value, so changing a number changes what any stored or cast integer maps to.
 */
namespace Velroren.Production.Engineering.GISNetwork
{
    /// <summary>
    /// Values run 0 to 2 and are not bit flags, so BOLD | ITALIC gives 3, which has no named
    /// member.
    /// </summary>
    public enum LabelFontStyle
    {
        STANDARD = 0,
        BOLD = 1,
        ITALIC = 2,
    }

    public enum LayerTypes
    {
        MapService = 0,
        Shapefile = 1,
    }

    /// <summary>
    /// UNKNOWN is last here, so a default-initialized value is WMS, not UNKNOWN. The same holds for
    /// MapServiceFamily (OGC), MapServiceType (TILES), PointType (FIRST) and SetType (RECORDSET).
    /// </summary>
    public enum MapServiceClass
    {
        WMS = 0,
        RSS = 1,
        KML = 2,
        SERVER = 3,
        SERVICE = 4,
        ARCIMS = 5,
        LAYER = 6,
        FILE = 7,
        WEBMAP = 8,
        UNKNOWN = 9,
    }

    public enum MapServiceFamily
    {
        OGC = 0,
        ESRI = 1,
        BING = 2,
        OPENSTREET = 3,
        UNKNOWN = 4,
    }

    public enum MapServiceType
    {
        TILES = 0,
        DYNAMIC = 1,
        AERIAL = 2,
        AERIALWITHLABELS = 3,
        ROAD = 4,
        UNKNOWN = 5,
    }

    public enum PointType
    {
        FIRST = 0,
        VERTEX = 1,
        STANDARD = 2,
        LAST = 3,
        HANDLE = 4,
        HOTSPOT = 5,
        FROM = 6,
        TO = 7,
        UNKNOWN = 8,
    }

    public enum PropertyMappingType
    {
        FlowlineName = 0,
        PipeInsideDiameter = 1,
        PipeWallThickness = 2,
        PipeRoughness = 3,
    }

    public enum SetType
    {
        RECORDSET = 0,
        SHAPERECORDSET = 1,
        NETWORKSET = 2,
        ANIMATIONSET = 3,
        RASTERSET = 4,
        FEATURESET = 5,
        MAPSERVICESET = 6,
        FILESET = 7,
        SPATIALFILESET = 8,
        CUSTOMSET = 9,
        WRAPPERSET = 10,
        OTHER = 11,
        UNKNOWN = 12,
    }

    /// <summary>
    /// Here UNKNOWN is 0, so an unset ShapeType reads as UNKNOWN.
    /// </summary>
    public enum ShapeType
    {
        UNKNOWN = 0,
        POINT = 1,
        POINT2D = 2,
        POINT3D = 3,
        LINE = 4,
        LINE2D = 5,
        LINE3D = 6,
        POLYLINE = 7,
        POLYLINE2D = 8,
        POLYLINE3D = 9,
        POLYGON = 10,
        POLYGON2D = 11,
        POLYGON3D = 12,
        EXTENT = 13,
        NETWORK = 14,
        MULTIPOINT = 15,
    }

    /// <summary>
    /// UNDEFINED is 0, so an unset StorageType reads as UNDEFINED.
    /// </summary>
    public enum StorageType
    {
        UNDEFINED = 0,
        MEMORY = 1,
        DISK = 2,
        SERVER = 3,
    }

    /// <summary>
    /// Length, angle and screen units share one list. An unset Unit reads as METER.
    /// </summary>
    public enum Unit
    {
        METER = 0,
        CENTIMETER = 1,
        DECIMETER = 2,
        MILLIMETER = 3,
        FOOT = 4,
        MILE = 5,
        KILOMETER = 6,
        YARD = 7,
        DEGREE = 8,
        GRAD = 9,
        RADIAN = 10,
        INCH = 11,
        CARTESIAN = 12,
        PIXEL = 13,
        MAP = 14,
        UNKNOWN = 15,
    }
}
