/*
 * Enumerations shared by the data types. Every member has an explicit integer value, and three
 * enums add aliases that reuse the value of an upper-case member, so either spelling gives the
 * same number.
 */
namespace Velroren.Production.Gis.Data
{
    public enum ArcType
    {
        STANDARD = 0,
    }

    public enum ChartSymbolType
    {
        BUBBLE = 0,
        PIE = 1,
        BAR = 2,
        STACKED = 3,
    }

    public enum ComponentTarget
    {
        /// <summary>
        /// UNKNOWN is -1 rather than 0, so a field left at its default value reads as MAP, not
        /// UNKNOWN.
        /// </summary>
        UNKNOWN = -1,
        MAP = 0,
        LAYOUT = 1,
        // The names the map control uses for the members above.
        Map = MAP,
        /// <summary>
        /// Layout equals LAYOUT (1). With duplicate values, converting 1 to text may give either
        /// name.
        /// </summary>
        Layout = LAYOUT
    }

    public enum ControlToolUsage
    {
        NONE = -1,
        SINGLE = 0,
        MULTIPLE = 1,
        /// <summary>
        /// Keep through Independant continue on from MULTIPLE, taking the values 2 to 6.
        /// </summary>
        Keep = 2,
        Release = 3,
        Repeatable = 4,
        Select = 5,
        Independant = 6
    }

    public enum CoordinateSystemAuthorityType
    {
        OCEAN = 0,
        ESRI = 1,
        MENTOR = 2,
        CUSTOM = 3,
    }

    public enum CoordinateSystemEngineType
    {
        OCEAN = 0,
        ESRI = 1,
        NATIVE = 2,
    }

    public enum DrawPhase
    {
        STANDARD = 0,
        SELECTION = 1,
        ANNOTATION = 2,
        HIGHLIGHT = 3,
        // The names the map control uses for the members above.
        HighLight = HIGHLIGHT
    }

    public enum EdgeFlowType
    {
        FROMTO = 0,
        TOFROM = 1,
    }

    public enum EdgeType
    {
        WHOLE = 0,
        PART = 1,
    }

    public enum ExceptionCategory
    {
        UNKNOWN = -1,
        LICENSE = 0,
        MAP = 1,
        OVERVIEW = 2,
        TOC = 3,
        TOOLBAR = 4,
        STATUSBAR = 5,
        DATA = 6,
        RENDERER = 7,
        PRINT = 8,
        EXPORT = 9,
    }

    public enum ExceptionType
    {
        INFO = 0,
        WARNING = 1,
        SEVERE = 2,
        FATAL = 3,
    }

    public enum FieldType
    {
        UNKNOWN = -1,
        SHAPE = 0,
        INT = 1,
        DOUBLE = 2,
        STRING = 3,
        DATE = 4,
        GRAPHIC = 5,
        DOCUMENT = 6,
        BLOB = 7,
        // The names the map control uses for the members above.
        Shape = SHAPE,
        Integer = INT,
        Number = DOUBLE,
        /// <summary>
        /// Number, Double and Float all equal DOUBLE (2), so parsing any of these names gives 2.
        /// </summary>
        Double = DOUBLE,
        Float = DOUBLE,
        String = STRING,
        Text = STRING,
        Varchar = STRING,
        Date = DATE,
        /// <summary>
        /// Unassigned is -1 like UNKNOWN, while default(FieldType) is SHAPE (0).
        /// </summary>
        Unassigned = UNKNOWN
    }

    public enum FillSymbolType
    {
        SOLID = 0,
        HORIZONTALHASH = 1,
        VERTICALHASH = 2,
        FORWARDDIAGONAL = 3,
        BACKWARDDIAGONAL = 4,
        CROSS = 5,
        DIAGONALCROSS = 6,
        /// <summary>
        /// NONE here is 7, not the -1 that NONE has in ControlToolUsage.
        /// </summary>
        NONE = 7,
    }

    public enum HyperLinkType
    {
        USER = 0,
        IMAGE = 1,
        TEXT = 2,
        CALLBACK = 3,
    }
}
