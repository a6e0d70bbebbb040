/*
 * Decides whether a decline-rate option is shown for the current forecast settings. The four bound
 * values are the forecast type, the phase, a flag and the user decline type. The option is
 * collapsed when the flag is true, the decline type is a flat rate, the phase is a ratio phase, or
 * a value has the wrong type or count. Otherwise it is visible only when the forecast type's name
 * matches the converter parameter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common.TemplateModels;

namespace Velroren.Production.Ofm.TemplateManager.Converters;

public class ForecastOptionsDiVisibility : MarkupExtension, IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (values == null)
        {
            return Visibility.Collapsed;
        }
        if (values.Length != 4)
        {
            return Visibility.Collapsed;
        }
        if (!(values[0] is ForecastTypeOptions))
        {
            return Visibility.Collapsed;
        }
        if (!(values[2] is bool))
        {
            return Visibility.Collapsed;
        }
        // A true flag hides the option whatever the other values are.
        if ((bool)values[2])
        {
            return Visibility.Collapsed;
        }
        var forecastType = (ForecastTypeOptions)values[0];
        if (!(values[1] is ForecastPhase forecastPhase))
        {
            return Visibility.Collapsed;
        }
        // A missing or non-enum decline type does not hide the option; only a flat rate does.
        if (values[3] is UserDeclineType && (UserDeclineType)values[3] == UserDeclineType.FlatRate)
        {
            return Visibility.Collapsed;
        }
        if (forecastPhase.PhaseType == PhaseType.Ratio)
        {
            return Visibility.Collapsed;
        }
        // The parameter must be a string or null and is compared case-sensitively with the enum
        // member name, so "Arps" with ForecastTypeOptions.Arps gives Visible; a null parameter
        // never matches.
        return forecastType.ToString() == (string)parameter ? Visibility.Visible : Visibility.Collapsed;
    }
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
        // The visibility is computed one way only and is never written back to the sources.
        throw new NotSupportedException();
    }

    public override object ProvideValue(IServiceProvider serviceProvider) => this;
}
