/*
 * Captures terrain elevation for surface equipment and flowline survey points that have none yet,
 * and writes the results back into the network model inside one transaction. CaptureElevation
 * builds records from the presentation service's items: one point per piece of equipment and one
 * point per survey point of each flowline, all converted from projected coordinates. The elevation
 * service fills these records, and the manager then stores the heights, recomputes flowline
 * distances and profiles, and commits. While it is alive, the manager also watches the network's
 * elevation settings. When the interval or max-points values change, it revalidates them, updates
 * the settings model's capture flag and asks the presentation service to refresh elevation points.
 * The settings subscription is held until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using Velroren.Production.Engineering.GISNetwork.Data;
using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    public class ElevationManager : IElevationManager, IDisposable
    {
        private readonly IElevationService _elevationService;
        private readonly GISElevationSettings _settings;
        private readonly IDispatcher _dispatcher;
        private readonly IValidationService _validationService;
        private readonly IStateService _stateService;
        private readonly ISettingsModel _settingsModel;
        private readonly IPresentationService _presentationService;
        /// <summary>
        /// Holds the settings-change subscription created in the constructor, so that Dispose(bool)
        /// can release it in one call.
        /// </summary>
        private readonly CompositeDisposable _defferedDisposables = new CompositeDisposable();
        private bool _disposed;

        /// <summary>
        /// Resolves the elevation, validation and state services from the service directory and
        /// forwards to the full constructor; note that the dispatcher and presentation service swap
        /// positions between the two signatures.
        /// </summary>
        public ElevationManager(Network network, ISettingsModel settingsModel, IPresentationService presentationService, IDispatcher dispatcher)
            : this(
                network,
                settingsModel,
                dispatcher,
                presentationService,
                ServiceDirectory.GetService<IElevationService>(),
                ServiceDirectory.GetService<IValidationService>(),
                ServiceDirectory.GetService<IStateService>())
        {
        }

        public ElevationManager(Network network, ISettingsModel settingsModel, IDispatcher dispatcher, IPresentationService presentationService, IElevationService elevationService,
            IValidationService validationService, IStateService stateService)
        {
            _settings = network.Model.GISSettings.GISElevationSettings;
            _presentationService = presentationService;
            _elevationService = elevationService;
            _dispatcher = dispatcher;
            _validationService = validationService;
            _stateService = stateService;
            _settingsModel = settingsModel;
            // Both settings view models receive the same GISElevationSettings instance that this
            // manager subscribes to below.
            settingsModel.ElevationMaxPointsViewModel.UpdateElevationSettings(_settings);
            settingsModel.ElevationIntervalViewModel.UpdateElevationSettings(_settings);
            _addDisposableAction(
                new DomainObjectChangedSubscription(
                    _settings,
                    _settings_DomainObjectChanged));

            // Capture is allowed only when validating the settings' properties yields no errors.
            // The setter writes the flag and requeries commands only if the value actually
            // changes.
            CanCaptureElevation = !_validationService.ValidateProperties(network.Model.GISSettings.GISElevationSettings, GISElevationSettings.GetPropertyNames())
                .Any();
        }

        public Task<IEnumerable<DurableId>> CaptureElevation()
        {
            // Runs the capture on a thread-pool task using the simple clipped raster source; the
            // task's result is the ids of the gathered records.
            return Task.Factory.StartNew(() => CaptureElevation(ElevationSourceType.SimpleClippedRaster));
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        #endregion IDisposable Members

        /// <summary>
        /// If nothing needs elevation, it resets the progress indicator and returns an empty
        /// sequence without touching the progress message. Otherwise it shows the capture message,
        /// populates the records, and writes them back in one transaction. Any exception is logged
        /// and swallowed, and the finally block always restores the message and indicator. The ids
        /// of every gathered record are returned whether or not the commit happened.
        /// </summary>
        internal IEnumerable<DurableId> CaptureElevation(ElevationSourceType elevationSource)
        {
            SetProgressIndeterminateState(true);
            var elevationEntities = GetElevationEntities();
            if (!elevationEntities.Any())
            {
                SetProgressIndeterminateState(false);
                return Enumerable.Empty<DurableId>();
            }
            try
            {
                SetProgressMessageState(Resources.Text12);

                // The steps that follow read each record's ErrorFlag and Elevation array after
                // this call.
                _elevationService.PopulateElevations(elevationSource, elevationEntities, _stateService);

                // All model writes share this transaction. An exception leaves the using block
                // before Commit, so none of the writes are committed.
                using (var transaction = NuDataManager.NewTransaction())
                {
                    // Heights are written into the surveys first, so that UpdateFlowlineElevation
                    // below works from the updated survey points.
                    UpdateFlowlineSimpleGeographicSurveys(transaction, elevationEntities);

                    // NOTE: If Flowline doesn't have SimpleGeographicSurvey(s)
                    // that means the Flowline is a collapsed flowline so we skip it.
                    // We do not want elevation pulled in for the collapsed flowline.

                    var flowlines = elevationEntities.Where(x => x.ConnectedFlowline != null && x.ConnectedFlowline.SimpleGeographicSurveys.Any())
                        .Select(x => x.ConnectedFlowline)
                        .ToList();

                    // Only flowlines that still have surveys are passed on, matching the
                    // collapsed-flowline rule in the note above.
                    UpdateFlowlineElevation(transaction, flowlines);

                    RemoveFlowlineSimpleGeographicSurveys(transaction, flowlines);
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error(ex.Message);
            }
            finally
            {
                SetProgressMessageState(Resources.Text10);
                SetProgressIndeterminateState(false);
            }

            // A lazy projection over the gathered list, evaluated when the caller enumerates it.
            return elevationEntities.Select(x => x.Id);
        }

        /// <summary>
        /// For each flowline, builds a geographic line from its surveys and derives a northings
        /// array and a distances array. The distances are stored as measured distances in the
        /// transaction. The northings are applied only to flowlines flagged to use global settings.
        /// </summary>
        private static void UpdateFlowlineElevation(INuTransaction transaction, IList<Flowline> flowlines)
        {
            foreach (var flowline in flowlines)
            {
                var geographicLine = FlowlineGeographicalHelper.GetGeographicLine(flowline.SimpleGeographicSurveys.ToList());
                double[] northings, distances;
                FlowlineGeographicalHelper.GetDistances(geographicLine, out northings, out distances);
                FlowlineGeographicalHelper.SetMeasuredDistances(transaction, flowline, distances);
                if (flowline.UseGlobalSettings)
                {
                    flowline.UpdateFromGlobalData(northings);
                }
            }
        }

        /// <summary>
        /// Each record is routed by what it is connected to. A connected flowline takes precedence
        /// over connected equipment, and records with neither are left alone. Afterwards, one log
        /// entry is written per error kind present, not one per failing record.
        /// </summary>
        private static void UpdateFlowlineSimpleGeographicSurveys(INuTransaction transaction, List<ElevationRecord> elevationEntities)
        {
            elevationEntities.ForEach(
                elevationEntity =>
                {
                    if (elevationEntity.ConnectedFlowline != null)
                    {
                        UpdateFlowlineWithElevation(transaction, elevationEntity);
                    }
                    else if (elevationEntity.ConnectedEquipment != null)
                    {
                        UpdateEquipmentWithElevation(transaction, elevationEntity);
                    }
                });

            if (elevationEntities.Any(e => e.ErrorFlag == ElevationError.RasterAreaNotCovered))
            {
                NuLogger.Error(CoreResourceStrings.ElevationCaptureFailed_EsriOutOfRangeErrorMsg);
            }
            if (elevationEntities.Any(e => e.ErrorFlag == ElevationError.DataNotFound))
            {
                NuLogger.Error(CoreResourceStrings.ElevationCaptureFailed_DataUnavailableErrorMsg);
            }
            if (elevationEntities.Any(e => e.ErrorFlag == ElevationError.Other))
            {
                // Only the first record carrying an Other error has its message logged; messages
                // from later records of that kind are dropped.
                var firstErrorFlag = elevationEntities.First(e => e.ErrorFlag == ElevationError.Other);
                NuLogger.Error(firstErrorFlag.ErrorMsg);
            }
        }

        /// <summary>
        /// Replaces the equipment's location instead of editing it in place. A new SurfaceLocation
        /// copies the physical and schematic latitude and longitude and takes the captured height.
        /// Equipment whose location is not a SurfaceLocation is left unchanged.
        /// </summary>
        private static void UpdateEquipmentWithElevation(INuTransaction transaction, ElevationRecord data)
        {
            var originalLocation = data.ConnectedEquipment.Location as SurfaceLocation;
            if (originalLocation != null)
            {
                var newLocation = FacadeAccessor.Create<SurfaceLocation>(data.ConnectedEquipment.DataSource);
                newLocation.PhysicalLatitude = originalLocation.PhysicalLatitude;
                newLocation.PhysicalLongitude = originalLocation.PhysicalLongitude;
                newLocation.SchematicLatitude = originalLocation.SchematicLatitude;
                newLocation.SchematicLongitude = originalLocation.SchematicLongitude;
                // On error the height stays NaN. Because gathering skips equipment whose height is
                // not NaN, a later capture will pick this equipment up again.
                newLocation.Height = (data.ErrorFlag != ElevationError.NoError)
                    ? double.NaN
                    : data.Elevation[0];
                //Note: lock prior to making any changes
                transaction.Lock(data.ConnectedEquipment);

                data.ConnectedEquipment.Location = newLocation;
            }
        }

        /// <summary>
        /// Surveys are ordered by Id, the same order AddFlowlinesToElevationEntities used to fill
        /// the record's coordinates, so Elevation[i] belongs to survey i. The flowline and all its
        /// surveys are locked before any elevation is set.
        /// </summary>
        private static void UpdateFlowlineWithElevation(INuTransaction transaction, ElevationRecord data)
        {
            //Note: lock prior to making any changes
            var sgsCollection = data.ConnectedFlowline.SimpleGeographicSurveys.OrderBy(o => o.Id).ToList();
            transaction.Lock(data.ConnectedFlowline);
            transaction.LockCollection(sgsCollection);

            // An error marks every survey NaN. Gathering selects flowlines whose first survey
            // elevation is NaN, so this flowline will be retried on the next capture.
            if (data.ErrorFlag != ElevationError.NoError)
            {
                foreach (var simpleGeographicSurvey in sgsCollection)
                {
                    simpleGeographicSurvey.Elevation = double.NaN;
                }
            }
            else
            {
                for (var i = 0; i < sgsCollection.Count; i++)
                {
                    sgsCollection[i].Elevation = data.Elevation[i];
                }
            }
        }

        /// <summary>
        /// Guarded by _disposed, so repeated calls do nothing. The subscription is released only
        /// when called with disposing true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                _defferedDisposables.Dispose();
            }
            _disposed = true;
        }

        /// <summary>
        /// Does nothing when there is no state service or it exposes no synchronous progress
        /// object.
        /// </summary>
        private void SetProgressIndeterminateState(bool isIndeterminate)
        {
            if (_stateService == null || _stateService.SynchronousProgress == null)
            {
                return;
            }
            _stateService.SynchronousProgress.IsIndeterminate = isIndeterminate;
        }

        /// <summary>
        /// Follows the same null guards as SetProgressIndeterminateState.
        /// </summary>
        private void SetProgressMessageState(string message)
        {
            if (_stateService == null || _stateService.SynchronousProgress == null)
            {
                return;
            }
            _stateService.SynchronousProgress.Message = message;
        }

        /// <summary>
        /// A write-only flag that forwards to the settings model. On a real change,
        /// CommandManager.InvalidateRequerySuggested is posted through the dispatcher at Normal
        /// priority, so WPF commands re-evaluate whether they can execute.
        /// </summary>
        private bool CanCaptureElevation
        {
            set
            {
                if (_settingsModel.CanCaptureElevation == value)
                {
                    return;
                }
                _settingsModel.CanCaptureElevation = value;
                _dispatcher.BeginInvoke(() => CommandManager.InvalidateRequerySuggested(), DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// For each flowline, creates a new survey object on the flowline's data source through the
        /// accessor, assigns it to the flowline, locks it and deletes it through the same accessor
        /// within the caller's transaction.
        /// </summary>
        private void RemoveFlowlineSimpleGeographicSurveys(
            INuTransaction transaction,
            IEnumerable<Flowline> flowlines)
        {
            // The accessor is resolved once per call and reused for every flowline.
            var accessor = SimpleGeographicSurveyAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>());

            foreach (var x in flowlines)
            {
                var sgs = accessor.Create(x.DataSource);
                sgs.Flowline = x;

                transaction.Lock(sgs);
                accessor.Delete(sgs);
            }
        }

        private void _settings_DomainObjectChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // Reacts only when ElevationInterval or ElevationMaxPoints is among the changed
            // property names; changes to other settings are ignored.
            if (e.PropertyNames.Contains(Expressions.GetPropertyName(()=> _settings.ElevationInterval)) || e.PropertyNames.Contains(Expressions.GetPropertyName(()=> _settings.ElevationMaxPoints)))
            {
                CanCaptureElevation = !_validationService.ValidateProperties(_settings, GISElevationSettings.GetPropertyNames())
                    .Any();

                _presentationService.RefreshElevationPoints();
            }
        }

        private void _addDisposableAction(IDisposable disect)
        {
            _defferedDisposables.Add(disect);
        }

        #region Element Collection Retrieval Functions
        /// <summary>
        /// Equipment records are added first and flowline records after them, both converted with
        /// the same coordinate conversion service. The result may be empty.
        /// </summary>
        private List<ElevationRecord> GetElevationEntities()
        {
            var elevationEntities = new List<ElevationRecord>();
            var coordinateConversionService = ServiceDirectory.GetService<ICoordinateConversionService>();

            AddEquipmentToElevationEntities(elevationEntities, coordinateConversionService);
            AddFlowlinesToElevationEntities(elevationEntities, coordinateConversionService);
            return elevationEntities;
        }

        private void AddEquipmentToElevationEntities(
            ICollection<ElevationRecord> elevationEntities,
            ICoordinateConversionService coordinateConversionService)
        {
            // Collects items of every surface-elevation equipment type from the presentation
            // service, keeping Equipment instances and excluding Comment objects.
            IEnumerable<Equipment> equipmentEnumerable = ModelItemTypeExtensions.SurfaceElevationEquipmentTypes
                .SelectMany(d => _presentationService.GetAll(d)
                .OfType<Equipment>().Where(x => !(x is Comment)));
            foreach (var equipment in equipmentEnumerable)
            {
                var location = equipment.Location as SurfaceLocation;
                // Only equipment with a surface location, known latitude and longitude, and a NaN
                // height needs capture. For example, equipment at valid coordinates with height
                // 120.5 is skipped.
                if (location == null
                    || double.IsNaN(location.PhysicalLatitude)
                    || double.IsNaN(location.PhysicalLongitude)
                    || !double.IsNaN(location.Height))
                {
                    continue;
                }
                var entity = new ElevationRecord();
                entity.Id = equipment.DurableId;
                entity.Lat = new double[1];
                entity.Lng = new double[1];
                entity.Elevation = new double[1];
                entity.ConnectedEquipment = equipment;
                double lng, lat;
                // The conversion takes longitude then latitude and returns them in the same order.
                // Each result fills index 0 of the record's one-element arrays.
                coordinateConversionService.ConvertFromProjectedToSIUnit(location.PhysicalLongitude, location.PhysicalLatitude, out lng, out lat);
                entity.Lat[0] = lat;
                entity.Lng[0] = lng;
                elevationEntities.Add(entity);
            }
        }

        private void AddFlowlinesToElevationEntities(
            ICollection<ElevationRecord> elevationEntities,
            ICoordinateConversionService coordinateConversionService)
        {
            // Selects flowlines that are not shown as risers, have at least one survey, and whose
            // first survey, in collection order, has NaN elevation.
            var flowlines = _presentationService.GetAll(ModelItemType.Flowline).OfType<Flowline>().Where(
                x => !x.ShowAsRiser && x.SimpleGeographicSurveys.Any() &&
                DataHelper.IsNaN(x.SimpleGeographicSurveys.First().Elevation)).ToList();
            foreach (var flowline in flowlines)
            {
                // Sorting by Id fixes the index order that UpdateFlowlineWithElevation relies on
                // when it writes Elevation[i] back to survey i.
                var simpleGeographicSurveys = flowline.SimpleGeographicSurveys.ToList().OrderBy(o => o.Id).ToList();
                var entity = new ElevationRecord();
                entity.Id = flowline.DurableId;
                // Each record starts as not yet captured and error-free; the elevation service is
                // responsible for changing these values.
                entity.HasElevationCaptured = false;
                entity.ErrorFlag = ElevationError.NoError;
                // The three arrays are sized to the survey count, so a flowline with five surveys
                // sends five points and expects five elevations back.
                entity.Lat = new double[simpleGeographicSurveys.Count];
                entity.Lng = new double[simpleGeographicSurveys.Count];
                entity.Elevation = new double[simpleGeographicSurveys.Count];
                entity.ConnectedFlowline = flowline;

                for (var i = 0; i < simpleGeographicSurveys.Count; i++)
                {
                    double lat, lng;
                    // Survey Longitude is passed as the first argument and Latitude as the second,
                    // matching the argument order used for equipment.
                    coordinateConversionService.ConvertFromProjectedToSIUnit(
                        simpleGeographicSurveys[i].Longitude,
                        simpleGeographicSurveys[i].Latitude,
                        out lng, out lat);
                    entity.Lat[i] = lat;
                    entity.Lng[i] = lng;
                }
                elevationEntities.Add(entity);
            }
        }
        #endregion
    }
}
