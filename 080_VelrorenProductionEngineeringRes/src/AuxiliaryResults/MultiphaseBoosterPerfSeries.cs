/*
 * Holds one chart series for the booster plot: its flowrate and differential-pressure data, its
 * style, the SeriesDefinition created for it and a title template with placeholders. GetTitle
 * fills each condition's key in the template with the value converted to display units, followed
 * by the display unit name, so the title follows the current unit settings.
 */
using System.Collections.Generic;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    internal class MultiphaseBoosterPerfSeries
    {
        public List<SeriesCondition> Conditions { get; } = new List<SeriesCondition>();
        public NumericParameterData DifferentialPressureData { get; set; }
        public NumericParameterData FlowrateData { get; set; }
        public SeriesDefinition SeriesDefinition { get; set; }
        public AuxilarySeriesStyle SeriesStyle { get; set; }
        public string TitleTemplate { get; set; }

        public string GetTitle(IUnitServiceSettings unitServiceSettings)
        {
            var title = TitleTemplate;
            foreach (var condition in Conditions)
            {
                // Values flagged as engine units are first converted to SI for their measurement.
                // Others go straight to display conversion.
                var value = condition.IsEngineUnit
                    ? ModelUnitConverterFactory.ToSIConverter(condition.Measurement).Invoke(condition.Value)
                    : condition.Value;
                var dvalue = UnitsHelper.ConvertToDisplayValue(unitServiceSettings, condition.Measurement, value);
                var dunitValue = UnitsHelper.ConvertToDisplayUnit(unitServiceSettings, condition.Measurement);
                // Replaces every occurrence of the key. With a template of nine spaces and the
                // label key, the result is those spaces, the formatted value, a space and the
                // unit.
                title = title.Replace(condition.Key, condition.FormatValue(dvalue) + " " + dunitValue);
            }
            return title;
        }
    }
}
