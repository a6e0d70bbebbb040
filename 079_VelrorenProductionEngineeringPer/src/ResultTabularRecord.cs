/*
 * Presents one row of a column-oriented result map, fixed at construction, as a record. Each
 * getter forwards the stored row index to the formatter. The static helpers format and trim
 * numeric strings on their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.PerforationAnalysis;

public class ResultTabularRecord
{
    readonly Dictionary<string, IResultVector> _resultMap;
    readonly ResultDataFormatter _dataFormatter;
    readonly int _index;

    public ResultTabularRecord(Dictionary<string, IResultVector> resultMap, ResultDataFormatter formatter, int index)
    {
        _resultMap = resultMap;
        _dataFormatter = formatter;
        _index = index;
    }

    public string GetValueAsString(string key, Func<double, string> formatAction = null)
    {
        return _dataFormatter.GetValueInCurrentUnit(_resultMap, key, _index, formatAction);
    }

    public string GetValueAsStringPreferInt(string key, Func<double, string> formatAction = null)
    {
        return _dataFormatter.GetValueInCurrentUnitPreferInt(_resultMap, key, _index, formatAction);
    }

    public string GetUnitSymbolWithParenthesis(string key)
    {
        return _dataFormatter.GetCurrentUnitSymbolWithParenthesis(_resultMap, key);
    }

    public bool GetBoolean(string key)
    {
        return _dataFormatter.GetBoolean(_resultMap, key, _index);
    }

    public double GetDouble(string key)
    {
        return _dataFormatter.GetDouble(_resultMap, key, _index);
    }

    /// <summary>
    /// Whole numbers print without decimals. Magnitudes from 0.01 to 10000 print as an integer when
    /// their rounded thousandths are a multiple of 1000, otherwise with F2 in every branch, so 2.5
    /// gives "2.50". Magnitudes outside that range use scientific form, e.g. 0.005 gives "5E-03".
    /// </summary>
    public static string FormatDouble(double dValue)
    {
        if (dValue.AlmostEqual(0))
        {
            return "0";
        }
        if (dValue.IsInteger())
        {
            return $"{(int)dValue}";
        }
        string strVlaue;
        if ((Math.Abs(dValue)>=0.01)&& (Math.Abs(dValue) <= 10000))
        {
            var intValue = (int)Math.Round(dValue * 1000);
            if (intValue % 1000 == 0)
            {
                strVlaue = $"{intValue / 1000}";
            }
            else if (intValue % 100 == 0)
            {
                strVlaue = $"{dValue:F2}";
            }
            else if (intValue % 10 == 0)
            {
                strVlaue = $"{dValue:F2}";
            }
            else
            {
                strVlaue = $"{dValue:F2}";
            }
        }
        else
        {
            strVlaue = $"{dValue:0.##E+00}";
        }
        return strVlaue;
    }

    /// <summary>
    /// Drops the decimal part only when it is made entirely of zeros, so "12.00" becomes "12" while
    /// "12.50" stays. Strings with more than one separator, such as "1,234.00", split into three
    /// tokens and are returned unchanged.
    /// </summary>
    public static string RemoveLeadingZeroes(string strValue)
    {
        if (strValue.Contains('.') || strValue.Contains(','))
        {
            var separators = new[] { '.', ',' };
            var valueTokens = strValue.Split(separators);
            if (valueTokens.Length != 2)
            {
                return strValue;
            }
            var decimals = valueTokens[1];
            var trailingZero = decimals[0] == '0';
            if (trailingZero && decimals.All(ch=>ch==decimals[0]))
            {
                return valueTokens[0];
            }
        }
        return strValue;
    }
}
