/*
 * Shows an element only for Arps forecasts on non-ratio phases: values[0] must be
 * ForecastTypeOptions.Arps and values[1] a ForecastPhase whose PhaseType is not Ratio. A null
 * array, fewer than two values or a value of the wrong type collapses the element, values after
 * the second are ignored, and the binding is one-way.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.TemplateModels;

namespace Velroren.Production.Ofm.TemplateManager.Converters;

public class ForecastTypeToDcaTypeVisibilityConverter : MarkupExtension, IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (values == null)
        {
            return Visibility.Collapsed;
        }

        if (values.Length < 2)
        {
            return Visibility.Collapsed;
        }

        if (!(values[0] is ForecastTypeOptions))
        {
            return Visibility.Collapsed;
        }

        if (!(values[1] is ForecastPhase))
        {
            return Visibility.Collapsed;
        }
        var forecastType = (ForecastTypeOptions)values[0];
        // Either condition alone collapses the element, so an Arps forecast on a ratio phase stays
        // hidden.
        if (((ForecastPhase)values[1]).PhaseType == PhaseType.Ratio || forecastType != ForecastTypeOptions.Arps)
        {
            return Visibility.Collapsed;
        }
        return Visibility.Visible;
    }
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    public override object ProvideValue(IServiceProvider serviceProvider) => this;
}
