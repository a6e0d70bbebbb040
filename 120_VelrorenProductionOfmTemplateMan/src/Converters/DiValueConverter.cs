/*
 * Converts a bound decline rate for display in a multi-binding: values[0] is the rate as a double,
 * values[1] the Arps segment it belongs to, and values[2] the DeclineRateFormat to show it in. The
 * string converter parameter names the field, and that choice decides whether the segment's user b
 * value takes part in the conversion. Input that fails a type check either leaves the target
 * unchanged or passes the rate through as it is.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.TemplateManager.Converters;

public class DiValueConverter : MarkupExtension, IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values.Length == 0)
        {
            return Binding.DoNothing;
        }
        if (!(values[0] is double))
        {
            return Binding.DoNothing;
        }
        if (!(values[2] is DeclineRateFormat))
        {
            return Binding.DoNothing;
        }
        if (values.Length != 3)
        {
            return values[0]; 
        }
        if (!(parameter is string))
        {
            return values[0];
        }
        string text = (string)parameter;
        switch (text)
        {
            // The Di limits convert with a b value of 0, from MonthlyNominal to the bound format,
            // so the segment in values[1] is not needed for them.
            case "ArpsDiMin":
            case "ArpsDiMax":
            {
                return OfmExtensions.ToRateValue((double)values[0], 0, DeclineRateFormat.MonthlyNominal, (DeclineRateFormat)values[2], true);
            }
            case "UserDeclineRate":
            case "SwitchRate":
                {
                    // The user decline and switch rates need the segment's UserBValue; without a
                    // segment the raw rate is shown.
                    if (!(values[1] is ArpsSegmentDefinition))
                    {
                        return values[0];
                    }
                    double uBValue = ((ArpsSegmentDefinition)values[1]).UserBValue;
                    return OfmExtensions.ToRateValue((double)values[0], uBValue, DeclineRateFormat.MonthlyNominal,
                        (DeclineRateFormat)values[2], true);
                }
            default:
                return values[0];
        }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        // Only the first binding gets the edited value; DoNothing leaves the segment and format
        // sources as they are.
        return new object[]{value, Binding.DoNothing, Binding.DoNothing, };
    }

    public override object ProvideValue(IServiceProvider serviceProvider) => this;
}
