using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common.TemplateModels;

namespace Velroren.Production.Ofm.TemplateManager.Converters
{
    /// <summary>
    /// Shows the end-cut input only when the end ratio is Cut and the phase is WCUT or OCUT.
    /// values[0] is the EndRatioType, values[1] the phase; anything else collapses the field.
    /// </summary>
    public class EndCutToVisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return Visibility.Collapsed;
            if (values.Length != 2)
                return Visibility.Collapsed;
            if (!(values[0] is EndRatioType))
                return Visibility.Collapsed;
            if (!(values[1] is ForecastPhase))
                return Visibility.Collapsed;
            // Checked before the phase name, so a cut phase with a non-Cut ratio still stays
            // collapsed.
            if ((EndRatioType)values[0] != EndRatioType.UserInput)
                return Visibility.Collapsed;

            var forecastPhase = (ForecastPhase)values[1];
            // Phase names are compared case-sensitively, so "wcut" collapses.
            switch (forecastPhase.Name)
            {
                case "WCUT":
                    return Visibility.Visible;
                case "OCUT":
                    return Visibility.Visible;
                default:
                    return Visibility.Collapsed;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }

    /// <summary>
    /// Start-side twin of EndCutToVisibilityConverter, keyed on StartRatioType.UserInput; both must stay
    /// in step if the cut phase names change.
    /// </summary>
    public class StartCutToVisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return Visibility.Collapsed;
            if (values.Length != 2)
                return Visibility.Collapsed;
            if (!(values[0] is StartRatioType))
                return Visibility.Collapsed;
            if (!(values[1] is ForecastPhase))
                return Visibility.Collapsed;
            if ((StartRatioType)values[0] != StartRatioType.UserInput)
                return Visibility.Collapsed;

            var forecastPhase = (ForecastPhase)values[1];
            switch (forecastPhase.Name)
            {
                case "WCUT":
                    return Visibility.Visible;
                case "OCUT":
                    return Visibility.Visible;
                default:
                    return Visibility.Collapsed;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
