/*
 * Describes one unit measurement for the web API. Name, URL-encoded id and custom units are
 * captured at construction. Description, units and base measurement are read live from the wrapped
 * measurement, with null description and units replaced by empty values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using JetBrains.Annotations;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;

namespace Velroren.Production.Engineering.WebApi.Stingray.Units
{
    public class MeasurementInfo
    {
        [NotNull] private readonly IUnitMeasurement _unitMeasurement;

        public MeasurementInfo([NotNull] IUnitMeasurement unitMeasurement)
        {
            _unitMeasurement = unitMeasurement;

            Name = unitMeasurement.Name;
            // E.g. a measurement named "Gas Rate" gets id "Units#MGas+Rate", since UrlEncode turns
            // a space into "+".
            Id = BuildId(unitMeasurement);

            // Null when the measurement is not extensible.
            CustomUnits = (unitMeasurement as IExtensibleBaseMeasurement)?.CustomUnits;
        }

        [NotNull]
        public string Id { get; private set; }

        [NotNull]
        public string Name { get; private set; }

        [NotNull]
        public string Description => _unitMeasurement.Description ?? string.Empty;

        [NotNull]
        public IEnumerable<IUnit> Units => _unitMeasurement.Units ?? Enumerable.Empty<IUnit>();

        [CanBeNull]
        public IEnumerable<ICustomUnit> CustomUnits { get; private set; }

        [CanBeNull]
        public IUnitMeasurement BaseMeasurement => _unitMeasurement.BaseMeasurement;

        [NotNull]
        public static string BuildId([NotNull] IUnitMeasurement unitMeasurement)
        {
            // UnitInfo uses this same id as the key of its shared measurement map, so changing the
            // format changes how measurements are shared.
            return string.Format("Units#M{0}", HttpUtility.UrlEncode(unitMeasurement.Name));
        }
    }
}
