using System;
using System.Text;
using Velroren.Ocean.Coordinates;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.Infrastructure.OceanServices
{
    /// <summary>
    /// Converts the coordinates between projected and geographic coordinate reference systems.
    /// </summary>
    public class CoordinateConversionService : ICoordinateConversionService
    {
        /// <summary>
        /// The coordinate reference system's code of projected horizontal coordinate reference system.
        /// </summary>
        private const string ProjectedCoordinateReferenceSystemMagic = "3857";

        /// <summary>
        /// The coordinate reference system's code of geographic horizontal coordinate reference system.
        /// </summary>
        private const string GeographicCoordinateReferenceSystemMagic = "4326";

        /// <summary>
        /// The ocean coordinate service.
        /// </summary>
        private readonly ICoordinateService _coordinateService;

        /// <summary>
        /// Converter from geographic unit to SI unit.
        /// </summary>
        private readonly IUnitConverter _geographicToSIUnitConverter;

        /// <summary>
        /// Converter from SI unit to geographic unit.
        /// </summary>
        private readonly IUnitConverter _siToGeographicUnitConverter;

        /// <summary>
        /// Object used for locking the get of GeographicCoordinateReferenceSystem.
        /// </summary>
        private static readonly object _geographicCRSLockObj = new object();

        /// <summary>
        /// Object used for locking the get of ProjectedCoordinateReferenceSystem.
        /// </summary>
        private static readonly object _projectedCRSLockObj = new object();

        /// <summary>
        /// The geographic coordinate reference system object.
        /// </summary>
        private ICoordinateReferenceSystem _geographicCoordinateReferenceSystem;

        /// <summary>
        /// The projected coordinate reference system object.
        /// </summary>
        private ICoordinateReferenceSystem _projectedCoordinateReferenceSystem;

        /// <summary>
        /// The return status object.
        /// </summary>
        private ReturnStatus _returnStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateConversionService"/> class.
        /// </summary>
        public CoordinateConversionService()
            : this(
                ServiceDirectory.GetService<ICoordinateService>(),
                ServiceDirectory.GetService<IUnitServiceSettings>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateConversionService"/> class.
        /// </summary>
        /// <param name="coordinateService">The coordinate service.</param>
        /// <param name="unitServiceSettings">The unit service settings.</param>
        public CoordinateConversionService(ICoordinateService coordinateService, IUnitServiceSettings unitServiceSettings)
        {
            // The service is stored but not touched here; reference systems are resolved lazily on
            // first use, so a failing coordinate service only surfaces then.
            _coordinateService = coordinateService;
            IUnitServiceSettings usSettings = unitServiceSettings;

            // Both converters work on the Latitude measurement, so longitude values pass through
            // the same degree-to-invariant-unit factor as latitude.
            IUnitMeasurement latitudeMeasurement = usSettings.CurrentCatalog.GetUnitMeasurement("Latitude");
            IUnit geographicUnit = usSettings.CurrentCatalog.GetUnit("deg");
            IUnit siUnit = usSettings.InvariantSystem.GetUnit(latitudeMeasurement);
            // Converters are built once from the catalog current at construction; a later catalog
            // change in the settings is not reflected here.
            _geographicToSIUnitConverter = unitServiceSettings.CurrentCatalog.GetConverter(latitudeMeasurement, geographicUnit, siUnit);
            _siToGeographicUnitConverter = unitServiceSettings.CurrentCatalog.GetConverter(latitudeMeasurement, siUnit, geographicUnit);
        }

        /// <summary>
        /// Determines whether the specified well known text is WGS84 compatible.
        /// </summary>
        /// <param name="wkt">The well known text.</param>
        /// <returns>
        /// <c>true</c> if the specified well known text is WGS84 compatible; otherwise, <c>false</c>.
        /// </returns>
        public bool IsWgs84Compatible(string wkt)
        {
            // Null, empty or whitespace text is treated as incompatible rather than passed to the
            // coordinate service.
            if (string.IsNullOrWhiteSpace(wkt))
            {
                return false;
            }

            ICoordinateReferenceSystem crs;
            ReturnStatus status = _coordinateService.GetCoordinateReferenceSystem(wkt, out crs);
            // A text the coordinate service cannot parse yields false instead of an exception.
            if (!status.IsOk())
            {
                return false;
            }

            // WGS84
            return GeographicCoordinateReferenceSystem.EqualsInBehavior(crs);
        }

        /// <summary>
        /// Converts from Google web mercator (projected) to geographic coordinate.
        /// </summary>
        /// <param name="points">The points.</param>
        public void ConvertFromProjectedToGeographic(ref double[,] points)
        {
            ICoordinateOperation coordOperation;
            // The operation is rebuilt on every call; _returnStatus is shared instance state, so
            // concurrent calls can overwrite each other's status before it is checked.
            _returnStatus = _coordinateService.CreateOperation(
                ProjectedCoordinateReferenceSystem,
                GeographicCoordinateReferenceSystem,
                PrePostUnitConversions.None,
                out coordOperation);
            if (!_returnStatus.IsOk())
            {
                throw new Exception(GetExceptionMessage(_returnStatus));
            }

            // Points are converted in place through the ref array; each row is one point with x in
            // column 0 and y in column 1.
            _returnStatus = coordOperation.Convert(ref points);
            if (!_returnStatus.IsOk())
            {
                throw new Exception(GetExceptionMessage(_returnStatus));
            }
        }

        /// <summary>
        /// Converts from geographic (WGS84) to Google web mercator (projected) coordinate.
        /// </summary>
        /// <param name="points">The points.</param>
        public void ConvertFromGeographicToProjected(ref double[,] points)
        {
            ICoordinateOperation coordOperation;
            // Same shape as the reverse conversion with source and target swapped; a failed status
            // becomes a plain Exception carrying the formatted status text.
            _returnStatus = _coordinateService.CreateOperation(
                GeographicCoordinateReferenceSystem,
                ProjectedCoordinateReferenceSystem,
                PrePostUnitConversions.None,
                out coordOperation);
            if (!_returnStatus.IsOk())
            {
                throw new Exception(GetExceptionMessage(_returnStatus));
            }

            _returnStatus = coordOperation.Convert(ref points);
            if (!_returnStatus.IsOk())
            {
                throw new Exception(GetExceptionMessage(_returnStatus));
            }
        }

        /// <summary>
        /// Converts from Google web mercator (projected) to geographic coordinate and then to SI unit.
        /// </summary>
        /// <param name="x">The x value.</param>
        /// <param name="y">The y value.</param>
        /// <param name="convertedX">The converted x value.</param>
        /// <param name="convertedY">The converted y value.</param>
        public void ConvertFromProjectedToSIUnit(double x, double y, out double convertedX, out double convertedY)
        {
            // A single point is wrapped as a one-row array so the bulk conversion path can be
            // reused.
            double[,] coords = new double[1, 2];
            coords[0, 0] = x;
            coords[0, 1] = y;
            ConvertFromProjectedToGeographic(ref coords);

            // Both ordinates go through the latitude converter, since longitude and latitude share
            // the angular unit.
            convertedX = _geographicToSIUnitConverter.Convert(coords[0, 0]);
            convertedY = _geographicToSIUnitConverter.Convert(coords[0, 1]);
        }

        /// <summary>
        /// Converts from SI unit to geographic coordinate and then to Google web mercator (projected).
        /// </summary>
        /// <param name="x">The x value.</param>
        /// <param name="y">The y value.</param>
        /// <param name="convertedX">The converted x value.</param>
        /// <param name="convertedY">The converted y value.</param>
        public void ConvertFromSIUnitToProjected(double x, double y, out double convertedX, out double convertedY)
        {
            double[,] coords = new double[1, 2];
            // The SI-to-degree step must run before projection because the projection expects
            // geographic degrees.
            coords[0, 0] = _siToGeographicUnitConverter.Convert(x);
            coords[0, 1] = _siToGeographicUnitConverter.Convert(y);
            ConvertFromGeographicToProjected(ref coords);

            convertedX = coords[0, 0];
            convertedY = coords[0, 1];
        }

        /// <summary>
        /// Converts from Google web mercator project (X) value to longitude unit system.
        /// </summary>
        /// <param name="projectValue">The project value.</param>
        /// <returns>Longitude in unit system.</returns>
        public double ConvertProjectedXToLongitudeSIUnit(double projectValue)
        {
            double longitude;
            double latitude;
            // The other ordinate is fixed at 0 so only the requested axis carries meaning; in this
            // projection x depends only on longitude.
            ConvertFromProjectedToSIUnit(projectValue, 0, out longitude, out latitude);
            return longitude;
        }

        /// <summary>
        /// Converts from Google web mercator project (Y) value to latitude unit system.
        /// </summary>
        /// <param name="projectValue">The project value.</param>
        /// <returns>Latitude in unit system.</returns>
        public double ConvertProjectedYToLatitudeSIUnit(double projectValue)
        {
            double longitude;
            double latitude;
            // The out arguments are swapped, so the local named longitude receives the latitude
            // and is the value returned.
            ConvertFromProjectedToSIUnit(0, projectValue, out latitude, out longitude);
            return longitude;
        }

        /// <summary>
        /// Converts from longitude unit value to Google web mercator project (x) value.
        /// </summary>
        /// <param name="siValue">The longitude value.</param>
        /// <returns>Projected x value.</returns>
        public double ConvertLongitudeSIUnitToProjectedX(double siValue)
        {
            double longitude;
            double latitude;
            ConvertFromSIUnitToProjected(siValue, 0, out longitude, out latitude);
            return longitude;
        }

        /// <summary>
        /// Converts from latitude unit value to Google web mercator project (y) value.
        /// </summary>
        /// <param name="siValue">The latitude value.</param>
        /// <returns>Projected y value.</returns>
        public double ConvertLatitudeSIUnitToProjectedY(double siValue)
        {
            double longitude;
            double latitude;
            // Out arguments are swapped as in the projected-Y case, so the returned local holds
            // the projected y.
            ConvertFromSIUnitToProjected(0, siValue, out latitude, out longitude);
            return longitude;
        }

        /// <summary>
        /// Gets the geographic coordinate reference system.
        /// </summary>
        /// <value>
        /// The geographic coordinate reference system.
        /// </value>
        private ICoordinateReferenceSystem GeographicCoordinateReferenceSystem
        {
            get
            {
                // The fields are per instance while the lock objects are static, so all instances
                // serialize on the same lock for initialization.
                if (_geographicCoordinateReferenceSystem == null)
                {
                    lock (_geographicCRSLockObj)
                    {
                        // Double checked lock
                        if (_geographicCoordinateReferenceSystem == null)
                        {
                            // If initialization throws, the field may stay null and the next
                            // access retries the lookup.
                            InitializeGeographicCoordinateReferenceSystem();
                        }
                    }
                }

                return _geographicCoordinateReferenceSystem;
            }
        }

        /// <summary>
        /// Gets the projected coordinate reference system.
        /// </summary>
        /// <value>
        /// The projected coordinate reference system.
        /// </value>
        private ICoordinateReferenceSystem ProjectedCoordinateReferenceSystem
        {
            get
            {
                if (_projectedCoordinateReferenceSystem == null)
                {
                    lock (_projectedCRSLockObj)
                    {
                        // Double checked lock
                        if (_projectedCoordinateReferenceSystem == null)
                        {
                            InitializeProjectedCoordinateReferenceSystem();
                        }
                    }
                }

                return _projectedCoordinateReferenceSystem;
            }
        }

        /// <summary>
        /// Initializes the projected coordinate reference system.
        /// </summary>
        private void InitializeProjectedCoordinateReferenceSystem()
        {
            // The system is looked up by its code string; a failed lookup throws and leaves the
            // cached field for the next attempt.
            _returnStatus = _coordinateService.GetCoordinateReferenceSystem(
                ProjectedCoordinateReferenceSystemMagic,
                out _projectedCoordinateReferenceSystem);

            if (!_returnStatus.IsOk())
            {
                throw new Exception(GetExceptionMessage(_returnStatus));
            }
        }

        /// <summary>
        /// Initializes the geographic coordinate reference system.
        /// </summary>
        private void InitializeGeographicCoordinateReferenceSystem()
        {
            _returnStatus = _coordinateService.GetCoordinateReferenceSystem(
                GeographicCoordinateReferenceSystemMagic,
                out _geographicCoordinateReferenceSystem);

            if (!_returnStatus.IsOk())
            {
                throw new Exception(GetExceptionMessage(_returnStatus));
            }
        }

        /// <summary>
        /// Gets the return status's exception message.
        /// </summary>
        /// <param name="returnStatus">The return status.</param>
        /// <returns>The exception message.</returns>
        private static string GetExceptionMessage(ReturnStatus returnStatus)
        {
            StringBuilder messageBuilder = new StringBuilder();
            // Message lines use the status id, a severity label, the short message and the full
            // message, one per line.
            messageBuilder.AppendLine("Id = " + returnStatus.Id);
            messageBuilder.AppendLine("Severity = " + GetExceptionSeverity(returnStatus));
            messageBuilder.AppendLine("Message = " + returnStatus.Message);
            messageBuilder.AppendLine("Full Message = " + returnStatus.FullMessage);

            return messageBuilder.ToString();
        }

        /// <summary>
        /// Gets the return status's severity.
        /// </summary>
        /// <param name="returnStatus">The return status.</param>
        /// <returns>The severity string.</returns>
        private static string GetExceptionSeverity(ReturnStatus returnStatus)
        {
            // Warning is checked before error, so a status reporting both is labeled Warning.
            if (returnStatus.IsWarning())
            {
                return "Warning";
            }

            if (returnStatus.IsError())
            {
                return "Error";
            }

            // A status that is neither warning nor error, such as one passed here while OK, is
            // labeled Unknown.
            return "Unknown";
        }
    }
}
