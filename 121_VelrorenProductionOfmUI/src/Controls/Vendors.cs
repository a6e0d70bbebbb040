/*
 * Declares the column identifiers of the variable grids, the tab list of the variable edit dialog,
 * and the interface through which a column exposes its identifier.
 */
namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// Identifies a grid column. MySort switches on this value; UnitsMultiplier, the six Catalog
    /// values and None have no case there, so MySort leaves those columns in their current order.
    /// </summary>
    public enum eGridHeadersEnum
    {
        DefineName,
        DefineDisplayName,
        DefineClass,
        DefineUser,
        DefineEquation,
        DefineShowInList,
        DefineIsShared,
        UnitsMultiplier,
        UnitsUnit,
        UnitsDisplay,
        UnitsInput,
        ReportWidth,
        ReportDecimal,
        ReportAlignment,
        ReportCase,
        ReportHeader1,
        ReportHeader2,
        ReportHeader3,
        PlotName,
        PlotLineColor,
        PlotLineType,
        PlotPointType,
        PlotFillInterior,
        PlotFillStyle,
        PlotLineWidth,
        PlotPointSize,
        MathCarryForwardValue,
        MathCarryForwardTimes,
        MathInputMultiplier,
        MathOutputMultiplier,
        MathGroupingOption,
        MathGroupingFactor,
        MathValidateValueOnImport,
        MathValidateMinValue,
        MathValidateMaxValue,
        MathValidateDefaultValue,
        DictionaryName,
        DictionaryAggregation,
        DictionaryFrequency,
        DictionaryProperty,
        DictionaryCondition,
        DictionaryProduct,
        DictionaryMeasure,
        CatalogValid,
        CatalogType,
        CatalogName,
        CatalogAuthor,
        CatalogDescription,
        CatalogOperation,
        None
    }


    /// <summary>
    /// The list of the tabs that can be found on
    /// the variable edition dialog box.
    /// </summary>
    public enum eTabPages
    {
        Define,
        Units,
        Report,
        Plot,
        Math,
        Local,
        Shared,
        Dictionary
    }

    /// <summary>
    /// Lets a DataGrid column report which eGridHeadersEnum it shows. MySort reads ColumnType only
    /// in its constructor, so changing it later doesn't affect a sorter that already exists.
    /// </summary>
    public interface IOfmColumn
    {
        eGridHeadersEnum ColumnType { get; set; }
    }
 
}
