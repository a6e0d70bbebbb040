/*
 * Turns simulation results into display strings in the current workspace unit system, for either
 * one scalar result per key or one column of values per key. MergeDictionary transposes a list of
 * per-row maps into per-key vectors, padding gaps with a shared empty value. The lookup overloads
 * take a map, a key and, for vectors, a row index, and return an empty string when the key is
 * missing. Numeric values are converted from the international unit system to the workspace
 * system, then formatted with NumberFormat, falling back to SmallNumberFormat when a nonzero value
 * would print as zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.PerforationAnalysis;

public class ResultDataFormatter
{
    /// <summary>
    /// Both services are read on every unit lookup or conversion, so a change to the workspace unit
    /// system shows up on the next call without rebuilding the formatter.
    /// </summary>
    public ResultDataFormatter(IUnitSystemService unitSystemService, IProductionUnitsService productionUnitsService)
    {
        _unitSystemService = unitSystemService;
        _productionUnitsService = productionUnitsService;
    }

    private readonly IUnitSystemService _unitSystemService;
    private readonly IProductionUnitsService _productionUnitsService;

    /// <summary>
    /// One shared instance fills every gap. Its DoubleValue is NaN, so IsDouble is false and it
    /// reads as an empty string.
    /// </summary>
    private static readonly IResultValue EmptyValue = new ResultValue();

    /// <summary>
    /// Composite format strings with a {0:...} placeholder, passed straight to string.Format, so
    /// any replacement must keep that placeholder shape.
    /// </summary>
    private string _numberFormat = "{0:F2}";

    private string _smallNumberFormat = "{0:G3}";

    /// <summary>
    /// Counts whichever array matches the vector's type and treats a null array as length 0, so
    /// index checks against it reject every index on an empty vector.
    /// </summary>
    public static int GetLength(IResultVector rv)
    {
        int doubleCount = rv.DoubleValues == null ? 0 : rv.DoubleValues.Count();
        int stringCount = rv.StringValues == null ? 0 : rv.StringValues.Count();
        return rv.IsDouble ? doubleCount : stringCount;
    }

    /// <summary>
    /// Each map in the list is one row. The result holds one vector per key, with one slot per row.
    /// For example, maps {A:1} and {A:2,B:3} give A:[1,2] and B:[empty,3]. When keySet is given,
    /// only those keys are taken, and a key found in no map still gets a vector that is all empty
    /// values.
    /// </summary>
    public static Dictionary<string, IResultVector> MergeDictionary(IList<Dictionary<string, IResultValue>> resultMaps, IList<string> keySet = null)
    {
        Dictionary<string, IResultValue[]> dnmMap = new Dictionary<string, IResultValue[]>();
        var index = 0;
        var count = resultMaps.Count;
        foreach (Dictionary<string, IResultValue> valueMap in resultMaps)
        {
            if (keySet != null)
            {
                foreach (var key in keySet)
                {
                    MergeValueToVector(valueMap, key, index, count, dnmMap);
                }
            }
            else
            {
                foreach (var key in valueMap.Keys)
                {
                    MergeValueToVector(valueMap, key, index, count, dnmMap);
                }
            }
            index++;
        }
        return dnmMap.ToDictionary(kvp => kvp.Key, kvp => (IResultVector)new ResultVector(kvp.Value));
    }

    /// <summary>
    /// Allocates a key's full-length array the first time the key is seen, pre-filled with
    /// EmptyValue, so rows that lack the key keep the placeholder.
    /// </summary>
    private static void MergeValueToVector(IReadOnlyDictionary<string, IResultValue> valueMap, string key, int index, int totalCount, IDictionary<string, IResultValue[]> vectorMap)
    {
        if (!valueMap.TryGetValue(key, out var value))
        {
            value = EmptyValue;
        }

        if (!vectorMap.TryGetValue(key, out var vector))
        {
            vector = Enumerable.Repeat(EmptyValue, totalCount).ToArray();
            vectorMap[key] = vector;
        }

        vector[index] = value;
    }

    public string GetCurrentUnitSymbol(IResultValue rv)
    {
        return GetCurrentUnitSymbol(rv.Measurement);
    }

    public string GetCurrentUnitSymbolWithParenthesis(IResultVector rv)
    {
        return GetCurrentUnitSymbolWithParenthesis(rv.Measurement);
    }

    public string GetCurrentUnitSymbolWithParenthesis(Dictionary<string, IResultVector> resultMap, string key)
    {
        if (!resultMap.TryGetValue(key, out var rv))
        {
            return string.Empty;
        }

        return GetCurrentUnitSymbolWithParenthesis(rv);
    }

    public string GetCurrentUnitSymbol(Dictionary<string, IResultValue> resultMap, string key)
    {
        if (!resultMap.TryGetValue(key, out var rv))
        {
            return string.Empty;
        }

        return GetCurrentUnitSymbol(rv);
    }

    /// <summary>
    /// When formatAction is null, the value goes through _numberFormat only, without the
    /// small-number fallback that the vector overload applies. A blank measurement converts to NaN
    /// and prints as the NaN symbol.
    /// </summary>
    public string GetValueInCurrentUnit(IResultValue rv, Func<double, string> formatAction = null)
    {
        
        if (rv.IsDouble)
        {
            var convertedValue = ConvertToCurrentUnitSystem(rv.DoubleValue, rv.Measurement);
            return ((formatAction != null) && convertedValue.HasValue) ? formatAction(convertedValue.Value) : string.Format(_numberFormat, convertedValue);
        }

        return rv.StringValue;
    }

    public bool GetBooleanValue(IResultValue rv)
    {
        return rv.BooleanValue;
    }

    public bool GetBooleanValue(IResultVector rv, int index)
    {
        return rv.BooleanValues[index];
    }

    /// <summary>
    /// Unlike the vector-map overload, a missing key still yields "()" here, because the
    /// parentheses wrap whatever the inner lookup returns.
    /// </summary>
    public string GetCurrentUnitSymbolWithParenthesis(Dictionary<string, IResultValue> resultMap, string key)
    {
        return $"({GetCurrentUnitSymbol(resultMap, key)})";
    }

    public string GetValueInCurrentUnit(IResultVector rv, int index, Func<double, string> formatAction = null)
    {
        // An out-of-range row gives an empty string rather than an exception.
        if ((index < 0) || (index >= GetLength(rv)))
        {
            return string.Empty;
        }

        return !rv.IsDouble ? rv.StringValues[index] : 
            FormatDouble(ConvertToCurrentUnitSystem(rv.DoubleValues[index], rv.Measurement), formatAction);
    }

    public string GetValueInCurrentUnit(Dictionary<string, IResultVector> resultMap, string key, int index, Func<double, string> formatAction = null)
    {
        if (!resultMap.TryGetValue(key, out var rv))
        {
            return string.Empty;
        }

        return GetValueInCurrentUnit(rv, index, formatAction);
    }

    /// <summary>
    /// The integer rounding applies only when no formatAction is given, so a custom formatter's
    /// output is never altered.
    /// </summary>
    public string GetValueInCurrentUnitPreferInt(Dictionary<string, IResultVector> resultMap, string key, int index, Func<double, string> formatAction = null)
    {
        var fractionFormat = GetValueInCurrentUnit(resultMap, key, index, formatAction);
        return formatAction != null ? fractionFormat : TryCastToIntFormat(fractionFormat);
    }

    public string GetValueInCurrentUnit(Dictionary<string, IResultValue> resultMap, string key, Func<double, string> formatAction = null)
    {
        if (!resultMap.TryGetValue(key, out var rv))
        {
            return string.Empty;
        }

        return GetValueInCurrentUnit(rv, formatAction);
    }

    public string GetValueInCurrentUnitPreferInt(Dictionary<string, IResultValue> resultMap, string key)
    {
        return TryCastToIntFormat(GetValueInCurrentUnit(resultMap, key));
    }

    /// <summary>
    /// A present but non-numeric value also yields NaN, because ResultValue stores NaN as its
    /// DoubleValue by default.
    /// </summary>
    public double GetDouble(Dictionary<string, IResultValue> resultMap, string key)
    {
        return resultMap.TryGetValue(key, out IResultValue value) ? value.DoubleValue : double.NaN;
    }

    public double GetDouble(Dictionary<string, IResultVector> resultMap, string key, int index)
    {
         return  resultMap.TryGetValue(key, out IResultVector value) && value.DoubleValues != null && index >= 0 && value.DoubleValues.Length > index ? value.DoubleValues[index] : double.NaN;
    }

    public bool GetBoolean(Dictionary<string, IResultValue> resultMap, string key)
    {
        return resultMap.TryGetValue(key, out IResultValue value) && GetBooleanValue(value);
    }

    public bool GetBoolean(Dictionary<string, IResultVector> resultMap, string key, int index)
    {
        return resultMap.TryGetValue(key, out IResultVector value) && GetBooleanValue(value,index);
    }

    public string NumberFormat
    {
        get => _numberFormat;
        set => _numberFormat = value;
    }
    public string SmallNumberFormat
    {
        get => _smallNumberFormat;
        set => _smallNumberFormat = value;
    }

    /// <summary>
    /// Turns a formatted number that lies within AlmostEqual's tolerance of a whole number into
    /// that integer, e.g. "3.00" becomes "3". Text that does not parse, such as a string value or
    /// an empty result, is returned unchanged.
    /// </summary>
    private static string TryCastToIntFormat(string fractionFormat)
    {
        var scalarFormat = fractionFormat;
        if (double.TryParse(scalarFormat, out var castDouble) && castDouble.AlmostEqual(Math.Round(castDouble)))
        {
            scalarFormat = $"{(int)Math.Round(castDouble)}";
        }

        return scalarFormat;
    }

    private string FormatDouble(double? value, Func<double, string> formatAction = null)  
    {

        // A null value formats to an empty string, and the later checks all require a value, so a
        // NaN input ends up as "".
        var fractionFormat = string.Format(_numberFormat, value);
        if ((formatAction != null) && value.HasValue)
        {
            fractionFormat = formatAction(value.Value);
            return fractionFormat;
        }

        // Magnitudes below 1e-14 are kept in the fixed format, so float noise near zero prints as
        // zero instead of in the small-number format.
        if (value.HasValue && (Math.Abs(value.Value) < 0.00000000000001)) return fractionFormat;

        // Catches nonzero values that the fixed format rounds away. For example, 0.004 with F2
        // prints "0.00", which parses to 0, so it is reformatted with G3 as "0.004".
        if (value.HasValue
            && !value.Value.Equals(0)
            && double.TryParse(fractionFormat, out var castDouble)
            && castDouble.Equals(0))
        {

            fractionFormat = string.Format(_smallNumberFormat, value);
        }
        return fractionFormat;
    }

    /// <summary>
    /// A blank measurement has no unit, so it gives an empty symbol. Otherwise the measurement is
    /// looked up in the production catalog, and the symbol of its unit in the current workspace
    /// system is returned.
    /// </summary>
    private string GetCurrentUnitSymbol(string measurementName)
    {
        if (string.IsNullOrWhiteSpace(measurementName))
        {
            return string.Empty;
        }

        IPipesimUnitCatalog unitCatalog = _productionUnitsService.ProductionCatalog;
        IUnitSystem currentSystem = _unitSystemService.CurrentWorkspaceUnitSystem;
        IUnitMeasurement mSource = unitCatalog.GetUnitMeasurement(measurementName);
        return currentSystem.GetUnit(mSource).DisplaySymbol;
    }

    private string GetCurrentUnitSymbolWithParenthesis(string measurementName)
    {
        return $"({GetCurrentUnitSymbol(measurementName)})";
    }

    /// <summary>
    /// Returns null only for NaN input. A blank measurement returns NaN instead, so callers still
    /// format something. Values are taken to be in the international system, and the converter maps
    /// that system's unit for the measurement to the workspace system's unit.
    /// </summary>
    private double? ConvertToCurrentUnitSystem(double val, string measurementName)
    {
        if (double.IsNaN(val))
        {
            return null;
        }

        if (string.IsNullOrWhiteSpace(measurementName))
        {
            return double.NaN;
        }

        IPipesimUnitCatalog unitCatalog = _productionUnitsService.ProductionCatalog;
        IUnitSystem targetSystem = _unitSystemService.CurrentWorkspaceUnitSystem;
        IUnitSystem intlSystem = _productionUnitsService.InternationalSystem;
        IUnitMeasurement m = _productionUnitsService.ProductionCatalog.GetUnitMeasurement(measurementName);
        IUnitConverter converter = unitCatalog.GetConverter(m, intlSystem.GetUnit(m), targetSystem.GetUnit(m));
        var convertedValue = converter.Convert(val);
        return convertedValue;
    }
}
