using System.ComponentModel;

namespace Velroren.Production.Ofm.Charts.Report.Model
{
    /// <summary>
    /// Type of Search.
    /// </summary>
    public enum SearchTypes
    {
        /// <summary>
        /// none search type
        /// </summary>
        None,

        /// <summary>
        /// greater search type
        /// </summary>
        Greater,

        /// <summary>
        /// greater or equal search type
        /// </summary>
        GreaterEqual,

        /// <summary>
        /// equal search type
        /// </summary>
        Equal,

        /// <summary>
        /// less or equal search type
        /// </summary>
        LessEqual,

        /// <summary>
        /// less search type
        /// </summary>
        Less,

        /// <summary>
        /// not equal search type
        /// </summary>
        NotEqual,

        /// <summary>
        /// between search type
        /// </summary>
        Between
    }

    /// <summary>
    /// How should entity/grid filters be displayed.
    /// </summary>
    public enum FilterStyle
    {
        /// <summary>
        /// Highlight filter style
        /// </summary>
        Highlight,

        /// <summary>
        /// Hide filter style
        /// </summary>
        Hide
    }

    /// <summary>
    /// Type of sorting: descending, ascending or none
    /// </summary>
    public enum SortingType
    {
        /// <summary>
        /// none sorting type
        /// </summary>
        None,

        /// <summary>
        /// ascending sorting type
        /// </summary>
        Ascending,

        /// <summary>
        /// descending sorting type
        /// </summary>
        Descending
    }

    /// <summary>
    /// Type of key of a column
    /// </summary>
    public enum KeyType
    {
        /// <summary>
        /// none key type
        /// </summary>
        None,

        /// <summary>
        /// date key type
        /// </summary>
        Date,

        /// <summary>
        /// entity key type
        /// </summary>
        Entity,

        /// <summary>
        ///splitByEntity
        /// </summary>
        SplitByEntity,
    }


    /// <summary>
    /// Selects the field kind and cell value path a column uses in the grid.
    /// </summary>
    public enum ValueType
    {
        /// <summary>
        /// Text field bound to the cell's StringValue.
        /// </summary>
        String,
        /// <summary>
        /// Numeric field bound to DataValue unless the column view model also reports IsDateType.
        /// </summary>
        Date,
        Number,
        /// <summary>
        /// No image field is built; such columns fall through to a numeric field.
        /// </summary>
        Image,
    }

    /// <summary>
    /// Each Description holds a display name or, for fixed formats, a .NET date format pattern; the
    /// numbers are set explicitly, so keep them unchanged when adding or reordering members.
    /// </summary>
    public enum OfmDateFormat
    {
        /// <summary>
        /// System Date 
        /// </summary>
        [Description("System Date")]
        SystemDate = 0,
        /// <summary>
        /// Date Format dd.MM.yyyy
        /// </summary>
        [Description("dd.MM.yyyy")]
        DD_MMY_YYYY = 1,
        /// <summary>
        /// Date Format yyyy-MM-dd
        /// </summary>
        [Description("yyyy-MM-dd")]
        YYYY_MM_DD = 2,
        /// <summary>
        /// Date Format dd-MMM-yy
        /// </summary>
        [Description("dd-MMM-yy")]
        DD_MMM_YY = 3,
        /// <summary>
        /// Date Format MMM-yy
        /// </summary>
        [Description("MMM-yy")]
        MMM_YY = 4,
        /// <summary>
        /// Date Format dd-MMM
        /// </summary>
        [Description("dd-MMM")]
        DD_MMM = 5,
        /// <summary>
        /// Date Format yyyyMMdd
        /// </summary>
        [Description("yyyyMMdd")]
        YYYYMMDD = 6,
        /// <summary>
        /// System DateTime
        /// </summary>
        [Description("System DateTime")]
        SystemDateTime= 7,
        /// <summary>
        /// System Time
        /// </summary>
        [Description("System Time")]
        SystemTime = 8,
    }


}
