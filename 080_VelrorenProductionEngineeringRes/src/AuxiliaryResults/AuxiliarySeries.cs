/*
 * Describes one auxiliary chart series: its X and Y parameter data, series definition, style,
 * sub-header and title template, plus a list of conditions. GetTitle walks those conditions,
 * converting each value to SI when it is flagged as an engine unit and then to the display value
 * and unit under the given unit settings.
 */
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.UI.Chart;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public class AuxiliarySeries
    {
        /// <summary>
        /// Created once and exposed read-only, so callers add conditions to this list rather than
        /// replacing it.
        /// </summary>
        private readonly List<SeriesCondition> conditions = new List<SeriesCondition>();

        public List<SeriesCondition> Conditions
        {
            get
            {
                return conditions;
            }
        }

        public NumericParameterData YData { get; set; }
        public NumericParameterData XData { get; set; }
        public string SubHeader { get; set; } = string.Empty;

        public SeriesDefinition SeriesDefinition { get; set; }

        public AuxilarySeriesStyle SeriesStyle { get; set; }

        public string TitleTemplate { get; set; }

        public string GetTitle(IUnitServiceSettings unitServiceSettings)
        {
            string title = TitleTemplate;

            foreach (var condition in Conditions)
            {
                // Values flagged as engine units are first converted to SI so that the display
                // conversion always starts from SI.
                double value = condition.IsEngineUnit ? ModelUnitConverterFactory.ToSIConverter(condition.Measurement).Invoke(condition.Value) : condition.Value;
                double displayValue = UnitsHelper.ConvertToDisplayValue(unitServiceSettings, condition.Measurement, value);
                string displayUnit = UnitsHelper.ConvertToDisplayUnit(unitServiceSettings, condition.Measurement);
            }

            return title;
        }

    }
}
