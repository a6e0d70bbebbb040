using System;
using System.Globalization;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Common.TemplateModels;
using System.Windows.Data;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.TemplateManager.Converters
{
    /// <summary>
    /// Multi-binding converter that narrows the decline-analysis options offered for a forecast
    /// method and phase. values[0] is the forecast method, values[1] the phase; any missing or
    /// mistyped input falls back to the full list.
    /// </summary>
    public class ForecastTypeToDcaTypeOptionsConverter : MarkupExtension, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // GetUnderlyingType returns null for a non-nullable enum, so the ?? falls back to the
            // enum type itself and this always yields every ArpsAnalysisType value.
            var allItems = Enum.GetValues(Nullable.GetUnderlyingType(typeof(ArpsAnalysisType)) ?? typeof(ArpsAnalysisType));

            if (values == null) return allItems;

            if (values.Length < 2)
                return allItems;

            if (!(values[0] is ForecastTypeOptions type))
                return allItems;

            if (!(values[1] is ForecastPhase forecastPhase))
                return allItems;

            // The gas check runs before the method switch, so a gas phase gets only RateCum
            // whatever method is chosen.
            if (forecastPhase.PhaseType == PhaseType.Gas)
            {
                return new[] { ArpsAnalysisType.RateCum };
            }

            // These methods offer only RateTime; any other method keeps the full list.
            switch (type)
            {
                case ForecastTypeOptions.SEPD:
                    return new[] { ArpsAnalysisType.RateTime };
                case ForecastTypeOptions.Duong:
                    return new[] { ArpsAnalysisType.RateTime };
                default:
                    return allItems;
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
