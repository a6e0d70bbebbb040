/*
 * Wraps a single scalar result map together with a shared formatter, so callers can ask for a
 * key's formatted value, unit symbol, boolean or raw double without passing the map each time. The
 * static helpers format permeability numbers independently of the map.
 */
using System;
using System.Collections.Generic;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.PerforationAnalysis;

public class ResultEntityRecord
{
    readonly Dictionary<string, IResultValue> _resultMap;
    readonly ResultDataFormatter _dataFormatter;

    public ResultEntityRecord(Dictionary<string, IResultValue> resultMap, ResultDataFormatter formatter)
    {
        _resultMap = resultMap;
        _dataFormatter = formatter;
    }

    public string GetValueAsString(string key, Func<double, string> formatAction = null)
    {
        return _dataFormatter.GetValueInCurrentUnit(_resultMap, key, formatAction);
    }

    public string GetValueAsStringPreferInt(string key)
    {
        return _dataFormatter.GetValueInCurrentUnitPreferInt(_resultMap, key);
    }

    public bool GetBoolean(string key)
    {
        return _dataFormatter.GetBoolean(_resultMap, key);
    }

    public string GetUnitSymbol(string key)
    {
        return _dataFormatter.GetCurrentUnitSymbol(_resultMap, key);
    }

    public string GetUnitSymbolWithParenthesis(string key)
    {
        return _dataFormatter.GetCurrentUnitSymbolWithParenthesis(_resultMap, key);
    }

    public double GetDouble(string key)
    {
        return _dataFormatter.GetDouble(_resultMap, key);
    }

    /// <summary>
    /// Values within 10000 are rounded to thousandths to choose the decimals: 3.0 gives 3000 and
    /// prints "3", 2.5 gives 2500 and prints "2.500", and 2.25 gives 2250 and prints "2.25". Other
    /// values print with F3. Values whose rounded thousandths are zero, such as 0.0004, and values
    /// above 10000, such as 12345, use scientific form: "4E-04" and "1.23E+04".
    /// </summary>
    public static string FormatPerm(double dValue)
    {
        if (dValue.AlmostEqual(0))
        {
            return "0";
        }

        string strVlaue;
        if (Math.Abs(dValue)<=10000)
        {
            var intValue = (int)Math.Round(dValue * 1000);
            if (intValue == 0)
            {
                strVlaue = $"{dValue:0.##E+00}";
            }
            else
            {
                if (intValue % 1000 == 0)
                {
                    // The rounded thousandths are a whole multiple of 1000, so dividing gives the
                    // rounded value.
                    strVlaue = $"{intValue / 1000}";
                }
                else if (intValue % 100 == 0)
                {
                    strVlaue = $"{dValue:F3}";
                }
                else if (intValue % 10 == 0)
                {
                    strVlaue = $"{dValue:F2}";
                }
                else
                {
                    strVlaue = $"{dValue:F3}";
                }
            }
        }
        else
        {
            strVlaue = $"{dValue:0.##E+00}";
        }
        return strVlaue;
    }

    public static string FormatPermGravelPack(double dValue)
    {
        if (dValue.AlmostEqual(0))
        {
            return "0";
        }

        // The cast truncates toward zero, so 12.9 prints "12".
        return $"{(int)dValue}";
    }

}
