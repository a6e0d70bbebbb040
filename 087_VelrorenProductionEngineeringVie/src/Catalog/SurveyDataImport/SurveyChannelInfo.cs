/*
 * Holds one survey channel's code, name, unit and accumulated values, and converts the values to
 * SI on request. Values grow through AddValues, which also marks the channel imported.
 * ConverterToSiValues returns a copy, converted only when the channel was imported and has a unit.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Views.Catalog.SurveyDataImport
{
    internal class SurveyChannelInfo
    {
        public SurveyChannelInfo()
        {
            Values = new List<double>();
        }

        /// <summary>
        /// A blank unit passes, since ConverterToSiValues then returns the values unchanged.
        /// </summary>
        public bool CanConverterToSiValues => string.IsNullOrWhiteSpace(Unit)
            || CustomUnitConverter.CanConvert(UnitMeasurement, Unit);

        public string Code { get; set; }

        public bool IsImproted { get; private set; }

        public string Name { get; set; }

        public string NameAndCode => $"{Name} ({Code})";

        public string Unit { get; set; }

        public string UnitMeasurement { get; set; }

        public int ValueCount => Values.Count;

        private List<double> Values { get; set; }

        public void AddValues(IEnumerable<double> values)
        {
            Values.AddRange(values);
            IsImproted = true;
        }

        public double[] ConverterToSiValues()
        {
            var values = Values.ToArray();
            if (!IsImproted || string.IsNullOrWhiteSpace(Unit))
                return values;

            return CustomUnitConverter.ConvertAll(UnitMeasurement, Unit, values);
        }
    }
}
