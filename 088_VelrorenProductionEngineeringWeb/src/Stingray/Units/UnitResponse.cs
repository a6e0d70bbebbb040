/*
 * Builds unit, measurement, unit-system and lookup-table resource lists on a background task
 * started by the constructor, then serves them once they are ready. PopulateUnits fills in the
 * catalog units, then units and measurements through the facade, and signals the first event. It
 * then builds the unit systems and signals the second event, and last builds the lookup table. Get
 * waits for the whole task, while UnitsMeasurements and UnitSystemsInfo wait only on their own
 * event, so they can be read before the task ends. Every wait is bounded by the ServiceTimeOut app
 * setting, in milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray.Units
{
    public class UnitResponse : IUnitResponse
    {

        /// <summary>
        /// Stays 0 when the setting is missing or not a number, which turns every wait into an
        /// immediate check that only succeeds if the work is already done.
        /// </summary>
        private readonly double _timeoutms;
        /// <summary>
        /// These hold lazy LINQ projections, so each enumeration builds new resource objects from
        /// the underlying dictionaries.
        /// </summary>
        private IEnumerable<UnitResource> _unitResources;
        private IEnumerable<MeasurementResourceMetadata> _measurementResources;
        private IEnumerable<UnitSystemResource> _unitSystemsResources;
        private IEnumerable<LookupTableEntryMetadata> _lookupTableEntriesMetadata;

        private readonly IProductionUnitsService _iProductionUnitsService;

        /// <summary>
        /// Each event is set once by the background task and never reset, so after that point
        /// readers pass straight through.
        /// </summary>
        private ManualResetEventSlim _unitsMeasurementsAreReady = new ManualResetEventSlim(false);
        private ManualResetEventSlim _unitSystemsInfoAreReady = new ManualResetEventSlim(false);

        private IUnitsMeasurements _unitsMeasurements;
        private IReadOnlyDictionary<string, SystemInfo> _unitSystemsInfo;

        public UnitResponse(IProductionUnitsService iProductionUnitsService, IUnitsApiFacade unitsApiFacade)
        {
            _iProductionUnitsService = iProductionUnitsService;

            // Starts on the thread pool as soon as the service is constructed; the timeout is
            // parsed afterwards, but only the waits read it, never the task.
            PopulateUnitsTask =
                Task.Factory.StartNew(() => PopulateUnits(unitsApiFacade));

            // Example: a value of "30000" gives a 30-second wait; "abc" leaves 0.
            double.TryParse(ConfigurationManager.AppSettings["ServiceTimeOut"], out _timeoutms);
        }

        public IFallibleOption<UnitCollectionResource> Get()
        {
            using (IStatus status = Status.Any("Get method in UnitResponse"))
            {

                try
                {
                    status.SignalMessage($"Service time out in configuration file is:{_timeoutms}");
                    TimeSpan timeout = TimeSpan.FromMilliseconds(_timeoutms);
                    // Throws instead of returning partial lists when the background build has not
                    // finished within the timeout.
                    if (!PopulateUnitsTask.Wait(timeout))
                    {
                        throw new System.TimeoutException("Timeout waiting for unit lists.");
                    }
                    status.SignalMessage($"PopulateUnits is Done");
                    // PopulateUnits logs and rethrows its exceptions, so a failed build surfaces
                    // here as an AggregateException.
                    return FallibleOption.Some(new UnitCollectionResource(_unitResources, _measurementResources, _unitSystemsResources, _lookupTableEntriesMetadata));

                }
                catch (AggregateException aggregateException)
                {
                    // Flatten merges nested aggregates into one AggregateException, which is
                    // logged and thrown on; the TimeoutException raised above is not caught here
                    // and reaches the caller unchanged.
                    var innEx = aggregateException.Flatten();
                    status.SignalException(innEx);
                    status.SignalError($"Error in PopulateUnits Method : {innEx.Message}");
                    throw innEx;
                }
            }
        }

        /// <summary>
        /// Publishes _unitsMeasurements and releases UnitsMeasurements readers before it builds the
        /// out projections, which are lazy queries over the Values of the dictionaries.
        /// </summary>
        private void GetUnitsMeasurements([NotNull] IUnitsApiFacade unitsApiFacade, out IEnumerable<UnitResource> unitResources, out IEnumerable<MeasurementResourceMetadata> measurementResources, HashSet<IUnit> units, IStatus status)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            _unitsMeasurements = unitsApiFacade.GetUnits(_iProductionUnitsService, units);
            // Set only after the field is assigned, so a reader released by the event never sees
            // null.
            _unitsMeasurementsAreReady.Set();
            sw.Stop();
            status.SignalMessage("Computed units in {0}ms", sw.ElapsedMilliseconds.ToString());
            unitResources = _unitsMeasurements.UnitsBySymbol.Values.Select(unitInfo => new UnitResource(unitInfo));
            measurementResources = _unitsMeasurements.MeasurementsByName.Values
                .Select(unitInfo => new MeasurementResourceMetadata(unitInfo));
             
        }

        /// <summary>
        /// The steps must run in this order: unit systems need _unitsMeasurements, and the lookup
        /// table needs UnitSystems, _unitsMeasurements and _unitSystemsInfo. The return value
        /// becomes the task's result.
        /// </summary>
        private int PopulateUnits(IUnitsApiFacade unitsApiFacade)
        {

            using (IStatus status = Status.Any(@"Populating unit lists"))
            {
                try
                {
                    status.SignalMessage(@"Getting units & measurements");
                    // Units has to be assigned first because it is passed on as the set the facade
                    // converts.
                    Units = Catalog.GetUnits(_iProductionUnitsService);

                    GetUnitsMeasurements(unitsApiFacade, out _unitResources, out _measurementResources, Units, status);

                    status.SignalMessage(@"Getting unit systems");
                    UnitSystems = Catalog.GetUnitSystems(_iProductionUnitsService);
                    _unitSystemsInfo = unitsApiFacade.GetUnitSystems(_iProductionUnitsService, UnitSystems, _unitsMeasurements);
                    _unitSystemsInfoAreReady.Set();
                    status.SignalMessage("Calling _unitSystemsInfo.Values.Select(x => new UnitSystemResource(x))");
                    _unitSystemsResources = _unitSystemsInfo.Values.Select(x => new UnitSystemResource(x));
                    // Count enumerates the projection once, creating UnitSystemResource objects
                    // that are then dropped; the number is the task's result.
                    var count = _unitSystemsResources.Count();
                    status.SignalMessage(@"Computing lookup table");
                    var lookupTable = unitsApiFacade.GetLookupTableEntries(_iProductionUnitsService, UnitSystems, _unitsMeasurements, _unitSystemsInfo);
                    _lookupTableEntriesMetadata = lookupTable.Select(x => new LookupTableEntryMetadata(x));
                    status.SignalMessage(@"Done");

                    return count;
                }
                catch (Exception exception)
                {
                    // Rethrowing faults the task, and Get then sees the failure as an
                    // AggregateException from Wait; an event not yet set by that point stays
                    // unset, so its property times out.
                    status.SignalException(exception);
                    status.SignalError(@"Failed to populate variable list!");
                    throw;

                }
            }
        }

        public Task<int> PopulateUnitsTask { get; set; }

        public HashSet<IUnit> Units { get; private set; }

        public HashSet<IUnitSystem> UnitSystems { get; private set; }

        /// <summary>
        /// Blocks for up to the configured timeout and throws TimeoutException if the background
        /// build has not yet produced units and measurements.
        /// </summary>
        public IUnitsMeasurements UnitsMeasurements
        {
            get
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(_timeoutms);
                if (!_unitsMeasurementsAreReady.Wait(timeout))
                {
                    throw new System.TimeoutException("Timeout waiting for units and measurements.");
                }
                return _unitsMeasurements;
            }
        }

        /// <summary>
        /// Same wait as UnitsMeasurements but on the unit-systems event, which is set later, after
        /// the unit systems are built.
        /// </summary>
        public IReadOnlyDictionary<string, SystemInfo> UnitSystemsInfo
        {
            get
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(_timeoutms);
                if (!_unitSystemsInfoAreReady.Wait(timeout))
                {
                    throw new System.TimeoutException("Timeout waiting for unit systems.");
                }
                return _unitSystemsInfo;
            }
        }
    }
}
